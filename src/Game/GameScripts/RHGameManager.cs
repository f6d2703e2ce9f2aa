/*
 * Runs a stage. BROADCAST_MSG holds the method names sent by BroadcastMessage to this object and
 * its children. RHGameManager waits for gameDataLoaded, and then GameRoutine plays the intro (with
 * or without dialogue) and loops over the scenes: InitScene, StartScene, a wait for the music
 * length, then CloseScene. The routine ends in the clear or result flow. During a scene, three
 * coroutines walk the music, input and item note lists by separate pointers, and FixedUpdate
 * judges touches against the input pointer. Every state change goes through ChangeGameState, which
 * notifies the main manager and StateChangeDelegate subscribers.
 */
using UnityEngine;
using System.Collections;
using System.Runtime;

public static class BROADCAST_MSG
{
    public static string intro = "OnIntro";
    public static string sceneChange = "OnSceneChange";
    public static string sceneChangeEnd = "OnSceneChangeEnd";
    public static string stageClear = "OnStageClear";
    public static string retire = "OnRetire";
    public static string fever = "OnFever";
    public static string feverEnd = "OnFeverEnd";
    public static string noteEnd = "OnNoteEnd";
    public static string fadeOut = "OnFadeOut";
    public static string coinDrop = "OnCoinDrop";
}

public class RHGameManager : MonoBehaviour {

    public CAudio audioMgr;
    public CNote noteMgr;
    public Cani aniMgr;

    public RHInput inputMgr;
    public RHGameLogic logicMgr;
    RHSMainManager mainMgr;

    /// <summary>
    /// These are indices into noteMgr.musicNote, inputNote and itemNote, and InitScene resets them
    /// to 0 for each scene. inputNotePointer moves forward both on a non-miss hit in TestHit and on
    /// the miss timeout in UpdateInputNotes. The note it indexes is the one UpdateCurrentJudge
    /// measures against.
    /// </summary>
    int playNotePointer;
    int inputNotePointer;
    int itemNotePointer;

    int stageNum;
    /// <summary>
    /// Holds the fever flag as seen on the previous frame, so Update broadcasts fever and feverEnd
    /// only on a change and not every frame.
    /// </summary>
    bool preFever;
    /// <summary>
    /// When true, each scene lasts DuegongWaitSeconds instead of the music length plus the ending
    /// gap.
    /// </summary>
    public bool DuegongOption = false;
    public float DuegongWaitSeconds = 2.0f;

    public bool noteFinished;
    public bool retire;

    JUDGE_TYPE currentJudge = JUDGE_TYPE.MISS;
    public GAME_STATE gameState = GAME_STATE.SEQUENCE;
    /// <summary>
    /// Starts as the empty static OnStateChange, so ChangeGameState can invoke the delegate before
    /// anything subscribes.
    /// </summary>
    public StateChangeEvent StateChangeDelegate = OnStateChange;

    public RHUI_DialogueWindowManager dialogMgr;
    public bool dialogueFinished = false;

    void Awake()
    {
        // mainMgr is assigned only when all five references are set in the inspector, and Start
        // reads it right away.
        if (audioMgr != null && noteMgr != null && aniMgr != null && inputMgr != null && logicMgr != null)
        {
            mainMgr = RHSMainManager.Instance;
        }
    }

    // Initialize Game
    IEnumerator Start()
    {
        // Polls once per frame until RHDataAutoStore has filled the managers and set the flag.
        while (!mainMgr.gameDataLoaded)
        {
            yield return null;
        }

        StartCoroutine(GameRoutine(mainMgr.selectedStageInfo.startSceneNumber, mainMgr.selectedStageInfo.sceneCount));

    }

    void Update()
    {
        if (logicMgr.HP <= 0 && !retire)
        {
            // retire is set after the first call, so Retire runs once. The flag also ends
            // GameRoutine's scene loop.
            Retire();
            retire = true;
        }

        if (gameState == GAME_STATE.PLAYING)
        {
            if (!preFever && logicMgr.isFever)
            {
                preFever = true;
                BroadcastMessage(BROADCAST_MSG.fever);
            }
            else if (preFever && !logicMgr.isFever)
            {
                preFever = false;
                BroadcastMessage(BROADCAST_MSG.feverEnd);
            }
        }
    }

    // Input Comparison will be updated by "physics" Unit.
    void FixedUpdate()
    {

        // Touches are read at the physics step, and only while alive, in PLAYING, and before every
        // input note has been consumed.
        if (logicMgr.HP > 0 && gameState == GAME_STATE.PLAYING && !noteFinished)
        {
            NOTE_TYPE[] inputResult = inputMgr.GetInput();
            if (inputResult[(int)TOUCH_INDEX.NOTE] == NOTE_TYPE.TOUCH)
            {
                // The music time is read here, at the touch, and passed in, so judging uses the
                // moment of input.
                StartCoroutine(TestHit(getMusicTime()));
            }
            if (inputResult[(int)TOUCH_INDEX.ITEM] == NOTE_TYPE.ITEM)
            {
                OnItemPicked();

            }
        }
    }

    public void OnAttack()
    {
        logicMgr.missCount++;
        // The caller has already moved the pointer past the missed note, hence the -1. Missing
        // note 3 leaves the pointer at 4 and reads the pattern at 3. The damage animation plays
        // only when Damaged returns a positive value outside fever.
        if (logicMgr.Damaged(stageNum, getMusicPattern(inputNotePointer - 1), false) > 0 && !logicMgr.isFever)
        {
            aniMgr.DamageDelegate();
        }
    }

    void OnItemPicked()
    {
        // itemNotePointer - 1 is the last item whose time has passed, because UpdateItemNotes
        // advances after playing an item. Pattern 0 marks a box pick.
        bool boxPicked = (noteMgr.itemNote[itemNotePointer - 1].pattern == 0);
        BOX_ITEM item = logicMgr.ItemClicked(boxPicked);
        logicMgr.itemLogicMgr.OnItemPicked(item);
        aniMgr.ItemPickDelegate(item);
    }

    void ChangeGameState(GAME_STATE state)
    {
        // The local state is set first, so the main manager and delegate subscribers such as
        // RHAimingPoint see the new state.
        gameState = state;
        mainMgr.ChangeGameState(state);
        StateChangeDelegate(state);
    }

    int getMusicPattern(int inputNoteNum)
    {
        // Indexes past the end of musicNote give pattern 0 instead of throwing.
        if (noteMgr.musicNote.Length > inputNoteNum)
            return noteMgr.musicNote[inputNoteNum].pattern;
        else
            return 0;
    }


    public float getMusicTime()
    {
        return audioMgr.GetMusicPlayedTime();
    }

    void increaseInputNote()
    {
        inputNotePointer++;
    }

    private static void OnStateChange(GAME_STATE state)
    {

    }

    public void PlayNoteAnimation(int pattern)
    {
        if (gameState == GAME_STATE.PLAYING)
            aniMgr.NoteDelegate(pattern);
    }

    public void PlayItemAnimation(int pattern)
    {
        if (gameState == GAME_STATE.PLAYING)
            aniMgr.ItemDelegate(pattern);
    }

    void Retire()
    {
        // Ignored if already in SEQUENCE. Otherwise fever is cleared and feverEnd is broadcast
        // even when fever was off. Results follow 4.2 s later, with fade-out at 3.2 s through
        // StartResultAfter.
        if (gameState != GAME_STATE.SEQUENCE)
        {
            // if feverState
            if (logicMgr.isFever)
                logicMgr.isFever = false;

            BroadcastMessage(BROADCAST_MSG.feverEnd);
            aniMgr.SequenceDelegate(SEQUENCE.RETIRE);
            ChangeGameState(GAME_STATE.SEQUENCE);
            StartCoroutine(StartResultAfter(4.2f));
            BroadcastMessage(BROADCAST_MSG.retire);
        }
    }



    JUDGE_TYPE UpdateCurrentJudge(float currentTime)
    {
        if (inputNotePointer < noteMgr.inputNote.Length)
        {
            // The gap is tested against earlyTimes from PERFECT outward, so the first window that
            // holds it wins. With windows 0.04 and 0.08, a 0.05 gap gives GREAT. Past the BAD
            // window, or once every note is consumed, the result is MISS.
            float timeFlow = Mathf.Abs(noteMgr.inputNote[inputNotePointer].hitTime - currentTime);

            if (timeFlow <= logicMgr.earlyTimes[(int)JUDGE_TYPE.PERFECT])
                return JUDGE_TYPE.PERFECT;
            else if (timeFlow <= logicMgr.earlyTimes[(int)JUDGE_TYPE.GREAT])
                return JUDGE_TYPE.GREAT;
            else if (timeFlow <= logicMgr.earlyTimes[(int)JUDGE_TYPE.GOOD])
                return JUDGE_TYPE.GOOD;
            else if (timeFlow <= logicMgr.earlyTimes[(int)JUDGE_TYPE.BAD])
                return JUDGE_TYPE.BAD;
        }
        return JUDGE_TYPE.MISS;
    }

    IEnumerator TestHit(float inputTime)
    {
        JUDGE_TYPE judge = UpdateCurrentJudge(inputTime);

        // During fever, any judgment other than MISS counts as PERFECT.
        if (logicMgr.isFever && judge != JUDGE_TYPE.MISS)
        {
            judge = JUDGE_TYPE.PERFECT;
        }

        // The pattern is read before the pointer moves, so it belongs to the note being judged.
        int pattern = getMusicPattern(inputNotePointer);

        aniMgr.InputDelegate(0);
        aniMgr.JudgeDelegate(pattern, judge);


        // Only a non-miss hit consumes the note. A MISS leaves the pointer where it is, so the
        // note can still be hit or can time out in UpdateInputNotes.
        if (judge != JUDGE_TYPE.MISS)
        {
            increaseInputNote();
            yield return null;
        }

        yield return null;

        // Scoring runs one or two frames after the animation delegates, and it also runs for MISS.
        logicMgr.HitJudge(stageNum, pattern, judge, false);

        UpdateCurrentJudge(audioMgr.GetMusicPlayedTime());

        yield return null;
    }

    /// <summary>
    /// Same flow as TestHit(float), but it uses the stored currentJudge field instead of computing
    /// a judgment from a time.
    /// </summary>
    IEnumerator TestHit()
    {
        JUDGE_TYPE judge = currentJudge;
        if (logicMgr.isFever && judge != JUDGE_TYPE.MISS)
        {
            judge = JUDGE_TYPE.PERFECT;
        }

        int pattern = getMusicPattern(inputNotePointer);

        aniMgr.InputDelegate(0);
        aniMgr.JudgeDelegate(pattern, judge);


        if (judge != JUDGE_TYPE.MISS)
        {
            increaseInputNote();
            yield return null;
        }

        yield return null;

        logicMgr.HitJudge(stageNum, pattern, judge, false);

        UpdateCurrentJudge(audioMgr.GetMusicPlayedTime());

        yield return null;
    }

    /// <summary>
    /// Plays each music note's animation at its hitTime. A note whose time has already passed is
    /// skipped without animation. noteEnd is broadcast 1 s after the list ends, even when the list
    /// is empty.
    /// </summary>
    protected IEnumerator UpdatePlayNotes()
    {
        if (noteMgr.musicNote.Length > 0)
        {
            while (playNotePointer < noteMgr.musicNote.Length)
            {
                NoteElement nowNote = noteMgr.musicNote[playNotePointer];

                if (nowNote.hitTime > getMusicTime())
                {
                    yield return new WaitForSeconds(nowNote.hitTime - getMusicTime());

                    PlayNoteAnimation(nowNote.pattern);
                }
                playNotePointer++;
            }
        }

        StartCoroutine(BroadCastAfter(BROADCAST_MSG.noteEnd, 1.0f));
    }

    /// <summary>
    /// For each input note, waits until hitTime plus the late BAD window. If no hit moved the
    /// pointer meanwhile, it advances the pointer and counts a miss through OnAttack. For example,
    /// hitTime 10.0, a 0.2 window and music at 9.0 give a 1.2 s wait.
    /// </summary>
    protected IEnumerator UpdateInputNotes()
    {
        noteFinished = false;

        if (noteMgr.inputNote.Length > 0)
        {
            while (inputNotePointer < noteMgr.inputNote.Length)
            {
                int lastNote = inputNotePointer;

                NoteElement nowNote = noteMgr.inputNote[inputNotePointer];

                // A note already at or behind the music time gets no wait, so it counts as a miss
                // at once.
                if (nowNote.hitTime > getMusicTime())
                {
                    yield return new WaitForSeconds((nowNote.hitTime - getMusicTime()) + logicMgr.lateTimes[(int)JUDGE_TYPE.BAD]);
                }

                if (lastNote == inputNotePointer)
                {
                    increaseInputNote();
                    OnAttack();
                }
            }

            // This stops FixedUpdate from reading input. It is set only when the list was
            // non-empty.
            noteFinished = true;
        }


    }

    /// <summary>
    /// Same walk for item notes. The pointer advances after each animation, which OnItemPicked
    /// relies on.
    /// </summary>
    protected IEnumerator UpdateItemNotes()
    {
        if (noteMgr.itemNote.Length > 0)
        {
            while (itemNotePointer < noteMgr.itemNote.Length)
            {
                NoteElement nowNote = noteMgr.itemNote[itemNotePointer];

                if (nowNote.hitTime > getMusicTime())
                {
                    yield return new WaitForSeconds(nowNote.hitTime - getMusicTime());
                    PlayItemAnimation(nowNote.pattern);
                }

                itemNotePointer++;
            }
        }
    }

    public IEnumerator StartResultAfter(float delay)
    {
        // The fade-out fires 1 s before the scene switch, so delay 4.2 fades at 3.2 s. The result
        // is applied at once.
        StartCoroutine(BroadCastAfter(BROADCAST_MSG.fadeOut, delay - 1.0f));
        logicMgr.ReflectResult();
        yield return new WaitForSeconds(delay);
        RHSMainManager.Instance.GoResult();
    }

    IEnumerator BroadCastAfter(string message, float delay)
    {
        yield return new WaitForSeconds(delay);
        BroadcastMessage(message);
    }

    /// <summary>
    /// Debug auto play. Passing the note's own hitTime gives a zero gap, which lands in PERFECT for
    /// any non-negative window. The pointer check skips notes that a hit already consumed.
    /// </summary>
    protected IEnumerator UpdateAutoPlay()
    {
        if (noteMgr.inputNote.Length > 0)
        {
            while (inputNotePointer < noteMgr.inputNote.Length)
            {
                int lastNote = inputNotePointer;

                NoteElement nowNote = noteMgr.inputNote[inputNotePointer];

                if (nowNote.hitTime > getMusicTime())
                {
                    yield return new WaitForSeconds(nowNote.hitTime - getMusicTime());
                    if (logicMgr.HP > 0)
                    {
                        StartCoroutine(TestHit(nowNote.hitTime));
                    }

                }
                if (lastNote == inputNotePointer)
                    increaseInputNote();
            }
        }
    }

    IEnumerator StartDialogue(StageID stageID, int drawOrder)
    {
        dialogueFinished = false;

        // Blocks until something sets the public dialogueFinished flag.
        dialogMgr.ActiveDialogueWindow(stageID.channel, stageID.episode, stageID.stage, drawOrder);

        while (!dialogueFinished)
        {
            yield return null;
        }
    }

    IEnumerator GameRoutine(int startSceneNum, int sceneCount)
    {
        // sequenceNumber starts at startSceneNum and grows with each scene, and its value is cast
        // to SEQUENCE. Starting at 3, the first immediate change uses value 2 and the first
        // CloseScene uses 3.
        int sequenceNumber = startSceneNum;
        int currentSceneNum = 0;


        aniMgr.InGameSequenceDelegate(SEQUENCE.InGameUI_OUT);
        ChangeGameState(GAME_STATE.LOAD_COMPLETE);
        aniMgr.SceneChangeimmediately((SEQUENCE)(sequenceNumber - 1));

        if (mainMgr.selectedStageInfo.dialogueAtStart)
        {
            ChangeGameState(GAME_STATE.DIALOGUE);
            BroadcastMessage("OnFadeIN");
            BroadcastMessage("OnDialogue");
            if (!mainMgr.selectedStageInfo.songInfo[0].bossStage)
                BroadcastMessage("OnCharacterIntroSFX");

            aniMgr.CharacterSequenceDelegate(SEQUENCE.INTRO);
            yield return new WaitForSeconds(WAIT_SECONDS.focusIn);

            yield return StartCoroutine(StartDialogue(mainMgr.selectedStageInfo.stageID, (int)DIALOGUE_DRAW_ORDER.FIRST));

            BroadcastMessage(BROADCAST_MSG.intro);
            BroadcastMessage("OnDialogueEnd");
            aniMgr.SceneSequenceDelegate(SEQUENCE.INTRO);
            BroadcastMessage("OnCharacterIntro");
            aniMgr.InGameSequenceDelegate(SEQUENCE.InGameUI_IN);
            yield return new WaitForSeconds(4.0f);
        }
        else
        {
            BroadcastMessage("OnFadeIN");
            BroadcastMessage("OnCharacterIntro");
            BroadcastMessage(BROADCAST_MSG.intro);
            yield return new WaitForSeconds(WAIT_SECONDS.focusIn);

            aniMgr.SequenceDelegate(SEQUENCE.INTRO);
            if (!mainMgr.selectedStageInfo.songInfo[0].bossStage)
                BroadcastMessage("OnCharacterIntroSFX");
            aniMgr.InGameSequenceDelegate(SEQUENCE.InGameUI_IN);
            yield return new WaitForSeconds(WAIT_SECONDS.sequenceIntro);
        }

        // Each scene lasts the music length plus 0.5 s, or DuegongWaitSeconds. A retire stops the
        // loop after the current scene's wait.
        while (currentSceneNum < sceneCount && !retire)
        {
            InitScene(currentSceneNum);
            aniMgr.SequenceDelegate(SEQUENCE.BOSS_INTRO);
            StartScene();

            if (DuegongOption)
            {
                yield return new WaitForSeconds(DuegongWaitSeconds);
            }
            else
            {
                yield return new WaitForSeconds(audioMgr.getMusicLength() + WAIT_SECONDS.sequenceEndingGap);
            }

            // A retire switches to SEQUENCE, so only a scene still PLAYING and not the last one
            // gets a transition. The last scene goes straight to the clear below.
            if (gameState == GAME_STATE.PLAYING && currentSceneNum != sceneCount - 1)
            {
                CloseScene(currentSceneNum, sequenceNumber);
                yield return new WaitForSeconds(WAIT_SECONDS.sequenceChange);
                BroadcastMessage(BROADCAST_MSG.sceneChangeEnd, currentSceneNum);
            }

            currentSceneNum++;
            sequenceNumber++;
            // A full collection runs between scenes.
            System.GC.Collect();
        }

        // The clear and result flow runs only when alive, because the retire path already started
        // results in Retire.
        if (logicMgr.HP > 0)
        {
            aniMgr.InGameSequenceDelegate(SEQUENCE.InGameUI_OUT);
            aniMgr.SequenceDelegate(SEQUENCE.CLEAR);
            audioMgr.StopMR();
            BroadcastMessage(BROADCAST_MSG.stageClear);
            ChangeGameState(GAME_STATE.SEQUENCE);
            if (mainMgr.selectedStageInfo.dialogueAtEnd)
            {
                yield return new WaitForSeconds(WAIT_SECONDS.sequenceClear);
                aniMgr.SceneSequenceDelegate(SEQUENCE.BOSS_DIALOGUE);
                yield return new WaitForSeconds(3.0f);
                yield return StartCoroutine(StartDialogue(mainMgr.selectedStageInfo.stageID, (int)DIALOGUE_DRAW_ORDER.LAST));
                StartCoroutine(StartResultAfter(1.0f));
            }
            else
            {
                StartCoroutine(StartResultAfter(WAIT_SECONDS.goResult));
            }
        }
    }

    void InitScene(int sceneNumber)
    {
        // Resets all three pointers and loads this scene's music and notes. The BPM is pushed to
        // animation subscribers before judge timing is recalculated. sceneInfo.sceneCount receives
        // the scene index, not a total.
        stageNum = sceneNumber;
        playNotePointer = 0;
        inputNotePointer = 0;
        itemNotePointer = 0;

        audioMgr.StoreMR(sceneNumber);
        noteMgr.StoreDocAsset(sceneNumber);
        aniMgr.BPMChangeDelegate(audioMgr.BPM);
        mainMgr.sceneInfo.sceneCount = sceneNumber;
        mainMgr.sceneInfo.songBPM = audioMgr.BPM;
        mainMgr.sceneInfo.bpmToTime = audioMgr.CurrentBpmToTime();
   
        logicMgr.OnSceneChanged();
        logicMgr.UpdateJudgeTiming();
    }

    void StartScene()
    {
        // The state becomes PLAYING first, so PlayNoteAnimation and PlayItemAnimation pass their
        // gate. The note coroutines then run side by side.
        ChangeGameState(GAME_STATE.PLAYING);
        BroadcastMessage("SceneStarted");
        aniMgr.SceneStateDelegate(SEQUENCE.SceneStarted);
        StartCoroutine(UpdatePlayNotes());
        StartCoroutine(UpdateInputNotes());
        StartCoroutine(UpdateItemNotes());

        if (mainMgr.debug_AutoPlay)
            StartCoroutine(UpdateAutoPlay());
    }

    void CloseScene(int sceneNumber, int sequenceNumber)
    {
        // The transition is picked by casting sequenceNumber to SEQUENCE, and the state moves to
        // SEQUENCE before the music stops.
        aniMgr.SequenceDelegate((SEQUENCE)sequenceNumber);
        ChangeGameState(GAME_STATE.SEQUENCE);

        audioMgr.StopMR();
        BroadcastMessage(BROADCAST_MSG.sceneChange);
    }

    /// <summary>
    /// Durations in seconds used by GameRoutine for the intro, the scene gap, transitions and the
    /// result wait.
    /// </summary>
    private static class WAIT_SECONDS
    {
        public static float focusIn = 2.75f;
        public static float sequenceIntro = 1.25f;
        public static float sequenceEndingGap = 0.5f;
        public static float sequenceChange = 0.95f;
        public static float sequenceClear = 5.0f;
        public static float goResult = 5.0f;
    }
}
