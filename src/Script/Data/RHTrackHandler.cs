/*
 * Parses a track XML resource nested as Channel, then episode, then music nodes. It builds a list
 * of TrackPlayInfo score goals per EpisodeID, and a flat cache that looks a track up by its song
 * id. trackInfoData is replaced on each load, while trackInfoCache is only written to, never
 * cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class RHTrackHandler {

    // Field.

    public Dictionary<EpisodeID, List<TrackPlayInfo>> trackInfoData = new Dictionary<EpisodeID, List<TrackPlayInfo>>();
    /// <summary>
    /// A song id that appears in several episodes keeps the entry from the last one parsed.
    /// </summary>
    public Dictionary<string, TrackPlayInfo> trackInfoCache = new Dictionary<string,TrackPlayInfo>();

    // Methods.
    public void LoadTrackInfo(TextAsset trackInfoXml)
    {
        trackInfoData = ParseTrackInfoXml(trackInfoXml);
    }

    public void LoadTrackInfo(string path)
    {
        TextAsset asset = Resources.Load<TextAsset>(path);
        LoadTrackInfo(asset);
    }

    private Dictionary<EpisodeID, List<TrackPlayInfo>> ParseTrackInfoXml(TextAsset trackInfoXml)
    {
        Dictionary<EpisodeID, List<TrackPlayInfo>> trackInfoDict = new Dictionary<EpisodeID, List<TrackPlayInfo>>();

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(trackInfoXml.text);

        XmlNodeList channelList = xmlDoc.GetElementsByTagName("Channel");

        for (int channelIndex = 0; channelIndex < channelList.Count; channelIndex++)
        {
            XmlNodeList episodeList = channelList[channelIndex].ChildNodes;

            for (int episodeIndex = 0; episodeIndex < episodeList.Count; episodeIndex++)
            {
                EpisodeID episodeID = new EpisodeID();
                // The channel id comes from the enclosing Channel node and is read again for each
                // episode; failed parses leave 0.
                int.TryParse(channelList[channelIndex].Attributes["id"].Value, out episodeID.channel);
                int.TryParse(episodeList[episodeIndex].Attributes["id"].Value, out episodeID.episode);

                XmlNodeList musicList = episodeList[episodeIndex].ChildNodes;
                // An EpisodeID that appears twice gets a new empty list here, which drops the
                // tracks collected for it earlier.
                trackInfoDict[episodeID] = new List<TrackPlayInfo>();

                for (int musicIndex = 0; musicIndex < musicList.Count; musicIndex++)
                {
                    TrackPlayInfo trackInfo = new TrackPlayInfo();
                    trackInfo.id = musicList[musicIndex].Attributes["id"].Value;
                    // Each of the three score thresholds falls back to 0 when its attribute does
                    // not parse.
                    int.TryParse(musicList[musicIndex].Attributes["bronze"].Value, out trackInfo.bronzeGoal);
                    int.TryParse(musicList[musicIndex].Attributes["silver"].Value, out trackInfo.silverScore);
                    int.TryParse(musicList[musicIndex].Attributes["gold"].Value, out trackInfo.goldScore);

                    AddCache(trackInfo.id, trackInfo);

                    trackInfoDict[episodeID].Add(trackInfo);
                }
            }
        }

        return trackInfoDict;
    }

    private void AddCache(string songID, TrackPlayInfo trackInfo)
    {
        trackInfoCache[songID] = trackInfo;
    }
}
