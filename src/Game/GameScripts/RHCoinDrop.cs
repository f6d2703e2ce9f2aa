/*
 * Plays a coin-drop sound and starts coin animations chosen by quantity. MIN and MAX both activate
 * the single min object and differ only in the audio clip; NORMAL activates and plays two objects.
 */
using UnityEngine;

public class RHCoinDrop : MonoBehaviour
{
    public AudioClip minCoinDropAudio;
    public AudioClip normalCoinDropAudio;
    public AudioClip maxCoinDropAudio;

    public GameObject minCoinAniObj;
    public GameObject normalCoinAniObj1;
    public GameObject normalCoinAniObj2;

    public void OnCoinDrop(COIN_QUANTITY quantity)
    {
        switch (quantity)
        {
            case COIN_QUANTITY.MIN:
                audio.clip = minCoinDropAudio;
                minCoinAniObj.SetActive(true);
                minCoinAniObj.animation.Play();
                break;
            case COIN_QUANTITY.NORMAL:
                audio.clip = normalCoinDropAudio;
                normalCoinAniObj1.SetActive(true);
                normalCoinAniObj2.SetActive(true);
                normalCoinAniObj1.animation.Play();
                normalCoinAniObj2.animation.Play();
                break;
            case COIN_QUANTITY.MAX:
                audio.clip = maxCoinDropAudio;
                minCoinAniObj.SetActive(true);
                minCoinAniObj.animation.Play();
                break;
        }
        // This runs after the switch for every value. A quantity outside the three cases replays
        // whatever clip the AudioSource already holds.
        audio.Play();
    }
}
