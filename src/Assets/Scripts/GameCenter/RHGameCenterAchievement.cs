/*
 * Decides which platform achievements the player has earned and reports each one at 100 percent
 * progress through RHUI_SocialGameService.ReportProgress. Each reported achievement is also
 * appended to dataMgr.playerData.SocialAchievementList, and every check looks in that list first,
 * so an achievement is reported once per saved player data. Story-clear and track-medal checks run
 * as coroutines that yield between steps to spread the work over frames; StroyAchievementCheck and
 * TrackCheck start them on this component. Random-clear, combo and score checks run synchronously
 * when called. Static dictionaries map internal enums to platform ids, and static lists group the
 * achievements by category.
 */
using QuameZa.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameCenter
{
	public class RHGameCenterAchievement : MonoBehaviour
	{
		/// <summary>
		/// Every report path indexes this dictionary, so reaching a SOCIAL_ACHIEVEMENT with no
		/// entry here throws KeyNotFoundException.
		/// </summary>
		public static Dictionary<SOCIAL_ACHIEVEMENT, SOCIAL_ACHIEVEMENT_ID> SocialAchieveDict = new Dictionary<SOCIAL_ACHIEVEMENT, SOCIAL_ACHIEVEMENT_ID>
		{
			{
				SOCIAL_ACHIEVEMENT.Channel1Clear,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQCw
			},
			{
				SOCIAL_ACHIEVEMENT.Channel2Clear,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQDA
			},
			{
				SOCIAL_ACHIEVEMENT.Channel3Clear,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQDQ
			},
			{
				SOCIAL_ACHIEVEMENT.Star10,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQDg
			},
			{
				SOCIAL_ACHIEVEMENT.Star30,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQDw
			},
			{
				SOCIAL_ACHIEVEMENT.Star50,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQEA
			},
			{
				SOCIAL_ACHIEVEMENT.Star80,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQEQ
			},
			{
				SOCIAL_ACHIEVEMENT.Star135,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQEg
			},
			{
				SOCIAL_ACHIEVEMENT.AllBronz,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQEw
			},
			{
				SOCIAL_ACHIEVEMENT.AllSilver,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQFA
			},
			{
				SOCIAL_ACHIEVEMENT.AllGold,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQFQ
			},
			{
				SOCIAL_ACHIEVEMENT.Gold10,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQFg
			},
			{
				SOCIAL_ACHIEVEMENT.Gold20,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQFw
			},
			{
				SOCIAL_ACHIEVEMENT.Gold30,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQGA
			},
			{
				SOCIAL_ACHIEVEMENT.EazyClear,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQGQ
			},
			{
				SOCIAL_ACHIEVEMENT.NormalClear,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQGg
			},
			{
				SOCIAL_ACHIEVEMENT.HardClear,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQGw
			},
			{
				SOCIAL_ACHIEVEMENT.ShuffleClear,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQHA
			},
			{
				SOCIAL_ACHIEVEMENT.Channel1HiddenGold,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQHQ
			},
			{
				SOCIAL_ACHIEVEMENT.Channel2HiddenGold,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQHg
			},
			{
				SOCIAL_ACHIEVEMENT.Channel3HiddenGold,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQHw
			},
			{
				SOCIAL_ACHIEVEMENT.Combo10,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQIA
			},
			{
				SOCIAL_ACHIEVEMENT.Combo50,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQIQ
			},
			{
				SOCIAL_ACHIEVEMENT.Combo100,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQIg
			},
			{
				SOCIAL_ACHIEVEMENT.Combo200,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQIw
			},
			{
				SOCIAL_ACHIEVEMENT.Score10,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQJA
			},
			{
				SOCIAL_ACHIEVEMENT.Score30,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQJQ
			},
			{
				SOCIAL_ACHIEVEMENT.Score50,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQJg
			},
			{
				SOCIAL_ACHIEVEMENT.Score100,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQJw
			},
			{
				SOCIAL_ACHIEVEMENT.Score200,
				SOCIAL_ACHIEVEMENT_ID.lyJ0fEAIQKA
			}
		};

		/// <summary>
		/// Leaderboard ids, one for each random-play difficulty.
		/// </summary>
		public static Dictionary<SOCIAL_LEADERBOARD, SOCIAL_LEADERBOARD_ID> SocialLeaderboardDict = new Dictionary<SOCIAL_LEADERBOARD, SOCIAL_LEADERBOARD_ID>
		{
			{
				SOCIAL_LEADERBOARD.RandomEazy,
				SOCIAL_LEADERBOARD_ID.lyJ0fEAIQKQ
			},
			{
				SOCIAL_LEADERBOARD.RandomNormal,
				SOCIAL_LEADERBOARD_ID.lyJ0fEAIQKg
			},
			{
				SOCIAL_LEADERBOARD.RandomHard,
				SOCIAL_LEADERBOARD_ID.lyJ0fEAIQKw
			},
			{
				SOCIAL_LEADERBOARD.RandomShuffle,
				SOCIAL_LEADERBOARD_ID.lyJ0fEAIQLA
			}
		};

		/// <summary>
		/// Used by CheckRandomClear; a difficulty missing from this map throws when looked up.
		/// </summary>
		private Dictionary<LEVEL_OF_DIFFICULTY, SOCIAL_ACHIEVEMENT> levelDict = new Dictionary<LEVEL_OF_DIFFICULTY, SOCIAL_ACHIEVEMENT>
		{
			{
				LEVEL_OF_DIFFICULTY.Easy,
				SOCIAL_ACHIEVEMENT.EazyClear
			},
			{
				LEVEL_OF_DIFFICULTY.Normal,
				SOCIAL_ACHIEVEMENT.NormalClear
			},
			{
				LEVEL_OF_DIFFICULTY.Hard,
				SOCIAL_ACHIEVEMENT.HardClear
			},
			{
				LEVEL_OF_DIFFICULTY.Shuffle,
				SOCIAL_ACHIEVEMENT.ShuffleClear
			}
		};

		/// <summary>
		/// Keys are minimum combo counts, for example a combo of 75 meets the 10 and 50 thresholds.
		/// </summary>
		private Dictionary<int, SOCIAL_ACHIEVEMENT> comboDict = new Dictionary<int, SOCIAL_ACHIEVEMENT>
		{
			{
				10,
				SOCIAL_ACHIEVEMENT.Combo10
			},
			{
				50,
				SOCIAL_ACHIEVEMENT.Combo50
			},
			{
				100,
				SOCIAL_ACHIEVEMENT.Combo100
			},
			{
				200,
				SOCIAL_ACHIEVEMENT.Combo200
			}
		};

		/// <summary>
		/// Keys are minimum scores, for example a score of 600000 meets the 100000, 300000 and
		/// 500000 thresholds.
		/// </summary>
		private Dictionary<int, SOCIAL_ACHIEVEMENT> scoreDict = new Dictionary<int, SOCIAL_ACHIEVEMENT>
		{
			{
				100000,
				SOCIAL_ACHIEVEMENT.Score10
			},
			{
				300000,
				SOCIAL_ACHIEVEMENT.Score30
			},
			{
				500000,
				SOCIAL_ACHIEVEMENT.Score50
			},
			{
				1000000,
				SOCIAL_ACHIEVEMENT.Score100
			},
			{
				2000000,
				SOCIAL_ACHIEVEMENT.Score200
			}
		};

		/// <summary>
		/// Category groupings of the achievement enum: story, track medals, random clears, combos
		/// and scores.
		/// </summary>
		public static List<SOCIAL_ACHIEVEMENT> SocialEpisodeList = new List<SOCIAL_ACHIEVEMENT>
		{
			SOCIAL_ACHIEVEMENT.Channel1Clear,
			SOCIAL_ACHIEVEMENT.Channel2Clear,
			SOCIAL_ACHIEVEMENT.Channel3Clear,
			SOCIAL_ACHIEVEMENT.Star10,
			SOCIAL_ACHIEVEMENT.Star30,
			SOCIAL_ACHIEVEMENT.Star50,
			SOCIAL_ACHIEVEMENT.Star80,
			SOCIAL_ACHIEVEMENT.Star135
		};

		public static List<SOCIAL_ACHIEVEMENT> SocialTrackPlayList = new List<SOCIAL_ACHIEVEMENT>
		{
			SOCIAL_ACHIEVEMENT.AllBronz,
			SOCIAL_ACHIEVEMENT.AllSilver,
			SOCIAL_ACHIEVEMENT.AllGold,
			SOCIAL_ACHIEVEMENT.Gold10,
			SOCIAL_ACHIEVEMENT.Gold20,
			SOCIAL_ACHIEVEMENT.Gold30,
			SOCIAL_ACHIEVEMENT.Channel1HiddenGold,
			SOCIAL_ACHIEVEMENT.Channel2HiddenGold,
			SOCIAL_ACHIEVEMENT.Channel3HiddenGold
		};

		public static List<SOCIAL_ACHIEVEMENT> SocialRandomPlayList = new List<SOCIAL_ACHIEVEMENT>
		{
			SOCIAL_ACHIEVEMENT.EazyClear,
			SOCIAL_ACHIEVEMENT.NormalClear,
			SOCIAL_ACHIEVEMENT.HardClear,
			SOCIAL_ACHIEVEMENT.ShuffleClear
		};

		public static List<SOCIAL_ACHIEVEMENT> SocialComboList = new List<SOCIAL_ACHIEVEMENT>
		{
			SOCIAL_ACHIEVEMENT.Combo10,
			SOCIAL_ACHIEVEMENT.Combo50,
			SOCIAL_ACHIEVEMENT.Combo100,
			SOCIAL_ACHIEVEMENT.Combo200
		};

		public static List<SOCIAL_ACHIEVEMENT> SocialScoreList = new List<SOCIAL_ACHIEVEMENT>
		{
			SOCIAL_ACHIEVEMENT.Score10,
			SOCIAL_ACHIEVEMENT.Score30,
			SOCIAL_ACHIEVEMENT.Score50,
			SOCIAL_ACHIEVEMENT.Score100,
			SOCIAL_ACHIEVEMENT.Score200
		};

		/// <summary>
		/// The coroutine runs on this MonoBehaviour, so it stops if this GameObject is deactivated
		/// or destroyed before it finishes.
		/// </summary>
		public void StroyAchievementCheck(RHDataManager dataMgr)
		{
			base.StartCoroutine(this.CheckStoryAchivement(dataMgr));
		}

		/// <summary>
		/// Starts the medal check as a coroutine on this component, like StroyAchievementCheck.
		/// </summary>
		public void TrackCheck(RHDataManager dataMgr)
		{
			base.StartCoroutine(this.CheckTrackPlayAchievement(dataMgr));
		}

		/// <summary>
		/// Reports channel-clear achievements, then star-count achievements, from the data held in
		/// dataMgr.
		/// </summary>
		public IEnumerator CheckStoryAchivement(RHDataManager dataMgr)
		{
			SOCIAL_ACHIEVEMENT[] clearCheckList = new SOCIAL_ACHIEVEMENT[]
			{
				SOCIAL_ACHIEVEMENT.Channel1Clear,
				SOCIAL_ACHIEVEMENT.Channel2Clear,
				SOCIAL_ACHIEVEMENT.Channel3Clear
			};
			SOCIAL_ACHIEVEMENT[] starCheckList = new SOCIAL_ACHIEVEMENT[]
			{
				SOCIAL_ACHIEVEMENT.Star10,
				SOCIAL_ACHIEVEMENT.Star30,
				SOCIAL_ACHIEVEMENT.Star50,
				SOCIAL_ACHIEVEMENT.Star80,
				SOCIAL_ACHIEVEMENT.Star135
			};
			// Parallel to starCheckList by index: starCheckNumbers[i] is the count needed for
			// starCheckList[i].
			int[] starCheckNumbers = new int[]
			{
				10,
				30,
				50,
				80,
				135
			};
			// A channel counts as cleared when all 15 of its stages (3 episodes × 5 stages, each
			// id built by RHData.GetID) are in clearedStageList.
			for (int channel = 1; channel <= 3; channel++)
			{
				bool channelClear = true;
				// Channels already recorded are skipped without scanning their stages.
				if (!dataMgr.playerData.SocialAchievementList.Contains(clearCheckList[channel - 1]))
				{
					for (int episode = 1; episode <= 3; episode++)
					{
						for (int stage = 1; stage <= 5; stage++)
						{
							if (!dataMgr.playerData.playerInformation.clearedStageList.Contains(RHData.GetID(channel, episode, stage)))
							{
								channelClear = false;
								// One frame is yielded on the first missing stage, and the loops
								// then break out.
								yield return null;
								break;
							}
						}
						if (!channelClear)
						{
							break;
						}
					}
					// Leaving the channel loop here means no later channel is examined in this run
					// once one channel is found incomplete.
					if (!channelClear)
					{
						break;
					}
					SOCIAL_ACHIEVEMENT_ID id = RHGameCenterAchievement.SocialAchieveDict[clearCheckList[channel - 1]];
					RHUI_SocialGameService.ReportProgress(id, 100.0);
					// Recording after reporting is what stops the next run from reporting this
					// channel again.
					dataMgr.playerData.SocialAchievementList.Add(clearCheckList[channel - 1]);
				}
			}
			// The star count is the number of entries in earnedAchievementList; for example 55
			// meets the 10, 30 and 50 thresholds.
			int starCount = dataMgr.playerData.playerInformation.earnedAchievementList.Count;
			for (int i = 0; i < starCheckList.Length; i++)
			{
				if (starCount >= starCheckNumbers[i] && !dataMgr.playerData.SocialAchievementList.Contains(starCheckList[i]))
				{
					SOCIAL_ACHIEVEMENT_ID id = RHGameCenterAchievement.SocialAchieveDict[starCheckList[i]];
					RHUI_SocialGameService.ReportProgress(id, 100.0);
					dataMgr.playerData.SocialAchievementList.Add(starCheckList[i]);
					// One frame is yielded after each newly reported star achievement.
					yield return null;
				}
			}
			yield break;
		}

		/// <summary>
		/// Reports all-bronze, all-silver and all-gold, gold-count milestones, and per-character
		/// hidden-song gold, from the player's medal data.
		/// </summary>
		public IEnumerator CheckTrackPlayAchievement(RHDataManager dataMgr)
		{
			// The flags start true and are only ever cleared: None clears all three, Bronze clears
			// silver and gold, Silver clears gold. So bronze stays true only if every song has at
			// least Bronze. An empty normalSongList leaves all three true.
			bool broze = true;
			bool silver = true;
			bool gold = true;
			int goldCount = 0;
			SOCIAL_ACHIEVEMENT[] goldCountCheck = new SOCIAL_ACHIEVEMENT[]
			{
				SOCIAL_ACHIEVEMENT.Gold10,
				SOCIAL_ACHIEVEMENT.Gold20,
				SOCIAL_ACHIEVEMENT.Gold30
			};
			int[] goldCountCheckPoint = new int[]
			{
				10,
				20,
				30
			};
			foreach (string id in dataMgr.songHandler.normalSongList)
			{
				// Songs with no medal entry are written as None, so this check also fills in the
				// player's medalInfo.
				if (!dataMgr.playerData.playerInformation.medalInfo.ContainsKey(id))
				{
					dataMgr.playerData.playerInformation.medalInfo[id] = TRACK_ACHIEVEMENT.None;
				}
				TRACK_ACHIEVEMENT medal = dataMgr.playerData.playerInformation.medalInfo[id];
				switch (medal)
				{
				case TRACK_ACHIEVEMENT.None:
					gold = false;
					silver = false;
					broze = false;
					break;
				case TRACK_ACHIEVEMENT.Bronze:
					gold = false;
					silver = false;
					break;
				case TRACK_ACHIEVEMENT.Silver:
					gold = false;
					break;
				case TRACK_ACHIEVEMENT.Gold:
					goldCount++;
					break;
				}
				// One frame is yielded per song in normalSongList.
				yield return null;
			}
			if (broze && !dataMgr.playerData.SocialAchievementList.Contains(SOCIAL_ACHIEVEMENT.AllBronz))
			{
				SOCIAL_ACHIEVEMENT_ID id = RHGameCenterAchievement.SocialAchieveDict[SOCIAL_ACHIEVEMENT.AllBronz];
				RHUI_SocialGameService.ReportProgress(id, 100.0);
				dataMgr.playerData.SocialAchievementList.Add(SOCIAL_ACHIEVEMENT.AllBronz);
			}
			if (silver && !dataMgr.playerData.SocialAchievementList.Contains(SOCIAL_ACHIEVEMENT.AllSilver))
			{
				SOCIAL_ACHIEVEMENT_ID id = RHGameCenterAchievement.SocialAchieveDict[SOCIAL_ACHIEVEMENT.AllSilver];
				RHUI_SocialGameService.ReportProgress(id, 100.0);
				dataMgr.playerData.SocialAchievementList.Add(SOCIAL_ACHIEVEMENT.AllSilver);
			}
			if (gold && !dataMgr.playerData.SocialAchievementList.Contains(SOCIAL_ACHIEVEMENT.AllGold))
			{
				SOCIAL_ACHIEVEMENT_ID id = RHGameCenterAchievement.SocialAchieveDict[SOCIAL_ACHIEVEMENT.AllGold];
				RHUI_SocialGameService.ReportProgress(id, 100.0);
				dataMgr.playerData.SocialAchievementList.Add(SOCIAL_ACHIEVEMENT.AllGold);
			}
			// Gold-count milestones, for example 25 gold medals meet Gold10 and Gold20 but not
			// Gold30.
			if (goldCount > 0)
			{
				for (int j = 0; j < goldCountCheck.Length; j++)
				{
					if (goldCount >= goldCountCheckPoint[j] && !dataMgr.playerData.SocialAchievementList.Contains(goldCountCheck[j]))
					{
						SOCIAL_ACHIEVEMENT_ID id = RHGameCenterAchievement.SocialAchieveDict[goldCountCheck[j]];
						RHUI_SocialGameService.ReportProgress(id, 100.0);
						dataMgr.playerData.SocialAchievementList.Add(goldCountCheck[j]);
					}
					// One frame is yielded per milestone checked, whether or not it was reported.
					yield return null;
				}
			}
			CHARACTER[] checkCharacterList = new CHARACTER[]
			{
				CHARACTER.JULY_ANN,
				CHARACTER.MC_WAYNE,
				CHARACTER.SIMPLEY_LITA
			};
			// Each character's hidden songs map to that character's hidden-gold achievement.
			Dictionary<CHARACTER, SOCIAL_ACHIEVEMENT> hiddenAchieve = new Dictionary<CHARACTER, SOCIAL_ACHIEVEMENT>
			{
				{
					CHARACTER.JULY_ANN,
					SOCIAL_ACHIEVEMENT.Channel1HiddenGold
				},
				{
					CHARACTER.MC_WAYNE,
					SOCIAL_ACHIEVEMENT.Channel2HiddenGold
				},
				{
					CHARACTER.SIMPLEY_LITA,
					SOCIAL_ACHIEVEMENT.Channel3HiddenGold
				}
			};
			for (int i = 0; i < checkCharacterList.Length; i++)
			{
				CHARACTER cha = checkCharacterList[i];
				if (!dataMgr.playerData.SocialAchievementList.Contains(hiddenAchieve[cha]))
				{
					bool allGold = true;
					// The song list comes from RHSMainManager.Instance.dataManager, while medals
					// are read from the dataMgr argument. A character without an entry in
					// hiddenSongDict throws here.
					foreach (string songID in RHSMainManager.Instance.dataManager.songHandler.hiddenSongDict[cha])
					{
						if (!dataMgr.playerData.playerInformation.medalInfo.ContainsKey(songID))
						{
							dataMgr.playerData.playerInformation.medalInfo[songID] = TRACK_ACHIEVEMENT.None;
						}
						// Any medal other than Gold, including a None just filled in, clears
						// allGold. The loop keeps visiting the remaining songs, yielding a frame
						// for each. An empty hidden-song list leaves allGold true.
						if (dataMgr.playerData.playerInformation.medalInfo[songID] != TRACK_ACHIEVEMENT.Gold)
						{
							allGold = false;
						}
						yield return null;
					}
					if (allGold)
					{
						SOCIAL_ACHIEVEMENT_ID id = RHGameCenterAchievement.SocialAchieveDict[hiddenAchieve[cha]];
						RHUI_SocialGameService.ReportProgress(id, 100.0);
						dataMgr.playerData.SocialAchievementList.Add(hiddenAchieve[cha]);
					}
				}
			}
			yield break;
		}

		/// <summary>
		/// Reports the clear achievement for the given difficulty once; there is no threshold to
		/// meet.
		/// </summary>
		public void CheckRandomClear(LEVEL_OF_DIFFICULTY level, RHDataManager dataMgr)
		{
			SOCIAL_ACHIEVEMENT socialAchievement = this.levelDict[level];
			if (!dataMgr.playerData.SocialAchievementList.Contains(socialAchievement))
			{
				SOCIAL_ACHIEVEMENT_ID id = RHGameCenterAchievement.SocialAchieveDict[socialAchievement];
				RHUI_SocialGameService.ReportProgress(id, 100.0);
				dataMgr.playerData.SocialAchievementList.Add(socialAchievement);
			}
		}

		/// <summary>
		/// Checks every combo threshold in one call, so a single large combo can report several
		/// achievements at once.
		/// </summary>
		public void CheckCombo(int combo, RHDataManager dataMgr)
		{
			foreach (int key in this.comboDict.Keys)
			{
				if (!dataMgr.playerData.SocialAchievementList.Contains(this.comboDict[key]) && combo >= key)
				{
					SOCIAL_ACHIEVEMENT socialAchievement = this.comboDict[key];
					SOCIAL_ACHIEVEMENT_ID id = RHGameCenterAchievement.SocialAchieveDict[socialAchievement];
					RHUI_SocialGameService.ReportProgress(id, 100.0);
					dataMgr.playerData.SocialAchievementList.Add(socialAchievement);
				}
			}
		}

		/// <summary>
		/// Works like CheckCombo, using the score thresholds in scoreDict.
		/// </summary>
		public void CheckScore(int score, RHDataManager dataMgr)
		{
			foreach (int key in this.scoreDict.Keys)
			{
				if (!dataMgr.playerData.SocialAchievementList.Contains(this.scoreDict[key]) && score >= key)
				{
					SOCIAL_ACHIEVEMENT socialAchievement = this.scoreDict[key];
					SOCIAL_ACHIEVEMENT_ID id = RHGameCenterAchievement.SocialAchieveDict[socialAchievement];
					RHUI_SocialGameService.ReportProgress(id, 100.0);
					dataMgr.playerData.SocialAchievementList.Add(socialAchievement);
				}
			}
		}
	}
}
