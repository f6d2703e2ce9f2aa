/*
 * Drives this object's legacy Animation component from events raised by the Cani animation manager
 * and RHGameManager. Awake subscribes OnNote, OnBpmChanged and OnGameStateChange. OnBpmChanged
 * stores the speed factors that OnNote uses to delay its note clip, and applies them to every
 * animation state. Update restarts the beat clip whenever nothing is playing during PLAYING,
 * seeking it to the current beat position.
 */
using UnityEngine;
using System.Collections;
using System.Runtime;

public class RHAimingPoint : MonoBehaviour {

    public bool isEnabled =true;
    public bool elaryEnabled = true;

    public AnimationClip onNoteAni;
    public AnimationClip onNoteHalfAni;
    public AnimationClip beatAni;
    public AnimationClip onEnable;
    public AnimationClip onDisable;

    public float originBPM = 120;
    public float currentBPM = 120;
    public float currentRate;
    public float currentRateToTime;

    public Cani aniMgr;
    RHGameManager gameMgr;

    /// <summary>
    /// Both lookups use object names, so "AniManager" (when aniMgr is unassigned) and "GameManager"
    /// must exist when this runs. Otherwise GetComponent is called on null and the subscriptions
    /// are never made.
    /// </summary>
    void Awake()
    {
        if (!aniMgr)
        {
            aniMgr = GameObject.Find("AniManager").GetComponent<Cani>();
        }

        gameMgr = GameObject.Find("GameManager").GetComponent<RHGameManager>();
        aniMgr.NoteDelegate += OnNote;
        aniMgr.BPMChangeDelegate += OnBpmChanged;
        gameMgr.StateChangeDelegate += OnGameStateChange;
    }

    void Update()
    {
        if (!animation.isPlaying && RHSMainManager.Instance.gameState == GAME_STATE.PLAYING)
        {
            animation.clip = beatAni;
            // The start time is the manager's beatTime scaled by BpmToRate(originBPM, currentBPM),
            // so a restarted clip resumes in step with the beat instead of from its beginning.
            animation[beatAni.name].time = aniMgr.getBeatInfo().beatTime * RHAniUtil.BpmToRate(originBPM, currentBPM);
            animation.Play();
        }
    }

    void OnGameStateChange(GAME_STATE state)
    {
        switch (state)
        {
            case GAME_STATE.PLAYING:
                animation.Stop();
                animation.clip = onEnable;
                animation.Play();
                break;
            case GAME_STATE.SEQUENCE:
                animation.Stop();
                animation.clip = onDisable;
                animation.Play();
                break;
        }
    }

    void OnNote(int pattern)
    {
        if (isEnabled)
        {
            switch (pattern)
            {
                case 4:
                case 5:
                case 6:
                case 7:
                    // Patterns 4 to 7 wait 0.22 of currentRateToTime and all other patterns wait
                    // 0.47. For example, a BPM change to 150 gives 120 / 150 = 0.8, which means
                    // 0.176 s or 0.376 s. Before any BPM change the field is 0, so the delay is 0.
                    StartCoroutine(PlayAniAfter(currentRateToTime * 0.22f));
                    break;
                default:
                    StartCoroutine(PlayAniAfter(currentRateToTime * 0.47f));
                    break;
            }
            // This replays the current clip at once, and PlayAniAfter later replaces it with
            // onNoteAni.
            animation.Play();
        }
        
    }

    void OnBpmChanged(float targetBpm)
    {
        currentBPM = targetBpm;
        // The ratio is taken against the clips' authored tempo, so 120 to 240 BPM gives 0.5.
        // OnNote multiplies its delays by this ratio.
        currentRateToTime = originBPM / targetBpm;
        currentRate = RHAniUtil.BpmToRate(originBPM, targetBpm);
        foreach (AnimationState state in animation)
        {
            state.speed = currentRate;
            
        }

    }
    IEnumerator PlayAniAfter(float delay)
    {
        yield return new WaitForSeconds(delay);
        animation.Stop();
        animation.clip = onNoteAni;
        animation.Play();
    }

}
