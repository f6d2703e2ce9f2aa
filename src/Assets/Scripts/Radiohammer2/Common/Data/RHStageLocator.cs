/*
 * A static list of stage names and a small record of scene count and tempo values.
 */
using UnityEngine;

public static class STAGE_NAME{
	public static string[] stages = {"SpaceAttack", "SakuraLove", "Nightmare"};
}
public class SceneInfo{
	public int sceneCount;
	public float songBPM;
	public float bpmToTime;
}
