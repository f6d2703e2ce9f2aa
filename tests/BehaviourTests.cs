// The rules the scene behaviours rest on: beat rate, monster pool numbering, number counters, the audio pool.
using UnityEngine;
using Xunit;

public class BehaviourTests
{
	[Fact]
	public void BeatAnimationRateFollowsTheBpm()
	{
		// 180 / 120 = 1.5 and 60 / 120 = 0.5, so the rate scales linearly with the target BPM.
		Assert.Equal(1.5f, RHAniUtil.BpmToRate(120f, 180f));
		Assert.Equal(0.5f, RHAniUtil.BpmToRate(120f, 60f));
	}

	[Fact]
	public void MonsterPoolNumbersEachTypesPatternsFromItsOwnStart()
	{
		TestGame.Setup();
		UnityPlayer.LoadFirstScene(SCENE.LOBBY);
		Build.Comp<Cani>("AniManager");
		var monster = UnityPlayer.Asset(() => Build.Comp<RHUSequencerMonster>("MonsterC").gameObject);
		var pool = Build.Obj("Pool", null, null, false).AddComponent<RH_MonsterPooling>();
		pool.monsterResourceList.Add(new RH_MonsterPooling.MonsterResource { monsterType = RH_MonsterPooling.MONSTER_TYPE.Monster_C, monsterObject = monster, poolingCount = 4 });
		// The pool is activated only after its resource list holds the Monster_C entry with a
		// poolingCount of 4, which matches the four pattern numbers expected below.
		pool.gameObject.SetActive(true);
		var patterns = System.Array.ConvertAll(Object.FindObjectsOfType(typeof(RHUSequencerMonster)), m => ((RHUSequencerMonster)m).monsterPatternNum);
		Assert.Equal(new[] { 8, 9, 10, 11 }, patterns);
	}

	[Fact]
	public void NumberCounterEndsOnTheTargetWithCommas()
	{
		TestGame.Setup();
		UnityPlayer.LoadFirstScene(SCENE.LOBBY);
		var counter = Build.Obj("Counter", null, null, false).AddComponent<RHUI_NumberAnimation>();
		var label = counter.gameObject.AddComponent<UILabel>();
		counter.targetScore = 1234567;
		counter.durtaionNumberChange = 0.02f;
		counter.durationTotalScore = 1f;
		counter.Init();
		counter.gameObject.SetActive(true);
		// Five seconds is well past the one-second total, so the counter must have settled on its
		// final value.
		UnityPlayer.Run(5f);
		Assert.True(counter.isComplete);
		// The expected text 1234567 is grouped in threes with commas.
		Assert.Equal("1,234,567", label.text);
	}

	[Fact]
	public void AudioPoolPlaysAClipAndStopsIt()
	{
		TestGame.Setup();
		UnityPlayer.LoadFirstScene(SCENE.LOBBY);
		var pool = Build.Comp<RHAudioSourcePool>("AudioSourcePool");
		var clip = Resources.Load<AudioClip>("MRSound/mr_normal");
		var source = pool.PlayAudio(clip, false, true);
		UnityPlayer.Run(1f);
		Assert.True(source.isPlaying);
		// The first source is still playing after a second, so PlayAudio's search for an idle
		// source skips it and adds a new AudioSource.
		var second = pool.PlayAudio(clip, false, true);     // the busy source is not taken
		Assert.NotSame(source, second);
		// StopAudio stops every playing source with this clip, so both sources stop at once,
		// whatever values are given for the immediately and fadeTime arguments.
		pool.StopAudio(clip, false, 1f);
		Assert.False(source.isPlaying || second.isPlaying);
	}
}
