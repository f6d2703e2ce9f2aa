/// <summary>
/// Returns target BPM divided by origin BPM, so 120 to 180 gives 1.5.
/// </summary>
public static class RHAniUtil
{
    public static float BpmToRate(float origin, float target)
    {
        return target / origin;
    }
}
