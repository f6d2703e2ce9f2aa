/*
 * Parses a stage XML resource into StageInfo records keyed by StageID. Along the way it also
 * records which stage each song id belongs to, and keeps the stages in document order.
 * stageCacheByID and stageList are appended to and never cleared, while stageInfoData is replaced
 * on each load.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class RHStageHandler {

    // Field.

    public Dictionary<StageID, StageInfo> stageInfoData = new Dictionary<StageID, StageInfo>();
    /// <summary>
    /// A song id used by several stages maps to the last stage in the document that lists it.
    /// </summary>
    public Dictionary<string, StageID> stageCacheByID = new Dictionary<string, StageID>();
    public List<StageID> stageList = new List<StageID>();

    // Methods.
    public void LoadStageInfo(TextAsset stageInfoXml)
    {
        stageInfoData = ParseStageInfoXml(stageInfoXml);
    }

    public void LoadStageInfo(string path)
    {
        TextAsset asset = Resources.Load<TextAsset>(path);
        LoadStageInfo(asset);
    }

    private Dictionary<StageID, StageInfo> ParseStageInfoXml(TextAsset stageInfoXml)
    {
        Dictionary<StageID, StageInfo> stageInfoDict = new Dictionary<StageID, StageInfo>();

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(stageInfoXml.text);

        XmlNodeList stageNodeList = xmlDoc.GetElementsByTagName("Stage");

        for (int index = 0; index < stageNodeList.Count; index++)
        {
            XmlNode stageNode = stageNodeList[index];

            StageInfo stageInfo = new StageInfo();
            stageInfo.stageId = GetStageID(stageNode);
            stageInfo.startSceneNumber = GetBackgroundStage(stageNode);
            stageInfo.songIds = GetSongIDs(stageNode);
            stageInfo.achievements = GetAchievenemts(stageNode);
            // Each song id counts as one scene, so sceneCount always equals the number of songs.
            stageInfo.sceneCount = stageInfo.songIds.Length;

            // Unlike the TryParse calls elsewhere, bool.Parse throws when "dialogue_start" or
            // "dialogue_end" is missing or is not true/false.
            stageInfo.dialogueStart = bool.Parse(stageNodeList[index].Attributes["dialogue_start"].Value);
            stageInfo.dialogueEnd = bool.Parse(stageNodeList[index].Attributes["dialogue_end"].Value);

            AddCache(stageInfo.songIds, stageInfo.stageId);
            AddList(stageInfo.stageId);
            // A repeated StageID replaces the earlier dictionary entry but is added to stageList a
            // second time.
            stageInfoDict[stageInfo.stageId] = stageInfo;
        }

        return stageInfoDict;
    }

    private void AddList(StageID id)
    {
        stageList.Add(id);
    }

    private void AddCache(string[] IDArray, StageID stageID)
    {
        foreach (string id in IDArray)
        {
            stageCacheByID[id] = stageID;
        }
    }

    private StageID GetStageID(XmlNode xmlNode)
    {
        // The three values are filled in order: channel, episode, stage; a value that fails to
        // parse becomes 0.
        int[] tempIntArray = new int[3];
        int.TryParse(xmlNode.Attributes["channel"].Value, out tempIntArray[0]);
        int.TryParse(xmlNode.Attributes["episode"].Value, out tempIntArray[1]);
        int.TryParse(xmlNode.Attributes["stage"].Value, out tempIntArray[2]);

        return new StageID { channel = tempIntArray[0], episode = tempIntArray[1], stage = tempIntArray[2] };
    }

    private string[] GetSongIDs(XmlNode xmlNode)
    {
        // xmlNode["Songs"] is the first direct child element of that name; if it is absent the
        // indexer gives null and the call throws.
        XmlNodeList songNodeList = xmlNode["Songs"].GetElementsByTagName("Song");
        string[] songIds = new string[songNodeList.Count];

        for (int index = 0; index < songNodeList.Count; index++)
        {
            songIds[index] = songNodeList[index].Attributes["id"].Value;
        }

        return songIds;
    }

    private AchievementInfo[] GetAchievenemts(XmlNode xmlNode)
    {
        XmlNodeList achievementNodeList = xmlNode["Achievements"].GetElementsByTagName("Achievement");
        // Fields are set directly on the array elements, which works only if AchievementInfo is a
        // value type.
        AchievementInfo[] achievements = new AchievementInfo[achievementNodeList.Count];

        for (int index = 0; index < achievementNodeList.Count; index++)
        {
            // Enum.Parse matches names with case and throws on a category that is not an
            // ACHIEVEMENT_TYPE name.
            achievements[index].category = (ACHIEVEMENT_TYPE)System.Enum.Parse(typeof(ACHIEVEMENT_TYPE), achievementNodeList[index].Attributes["category"].Value);
            int.TryParse(achievementNodeList[index].Attributes["value"].Value, out achievements[index].value);
        }

        return achievements;
    }

    private int GetBackgroundStage(XmlNode xmlNode)
    {
        int bgNumber = 0;
        // A missing number or one that fails to parse gives start scene 0.
        int.TryParse(xmlNode.Attributes["startSceneNumber"].Value, out bgNumber);

        return bgNumber;
    }
}
