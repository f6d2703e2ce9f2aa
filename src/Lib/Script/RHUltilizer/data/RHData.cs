/*
 * Builds stage, episode and achievement ID values from plain numbers through GetID overloads
 * chosen by argument count. Each overload copies its arguments into the matching fields of a new
 * ID.
 */
namespace QuameZa.Data
{
	public class RHData 
	{
		public static StageID GetID(int channelInt, int episodeInt, int stageInt)
		{
			StageID tempID = new StageID();
			tempID.channel = channelInt;
			tempID.episode = episodeInt;
			tempID.stage = stageInt;

			return tempID;
		}

		public static EpisodeID GetID(int channelInt, int episodeInt)
		{
			EpisodeID tempID = new EpisodeID();
			tempID.channel = channelInt;
			tempID.episode = episodeInt;
			
			return tempID;
		}

		public static AchievementID GetID(int channelInt, int episodeInt, int stageInt, int achievementIndex)
		{
			AchievementID tempID = new AchievementID();
			tempID.channel = channelInt;
			tempID.episode = episodeInt;
			tempID.stage = stageInt;
			tempID.index = achievementIndex;
			
			return tempID;
		}

		/// <summary>
		/// Gives the same result as the four-number overload, taking channel, episode and stage
		/// from an existing stage ID; stage 1-2-3 with index 0 gives achievement 1-2-3-0.
		/// </summary>
		public static AchievementID GetID(StageID stageID, int achievementIndex)
		{
			AchievementID tempID = new AchievementID();
			tempID.channel = stageID.channel;
			tempID.episode = stageID.episode;
			tempID.stage = stageID.stage;
			tempID.index = achievementIndex;
			
			return tempID;
		}
	}
}
