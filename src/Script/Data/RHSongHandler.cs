/*
 * Parses a song-info XML resource into SongInfo records keyed by song id. While parsing, it also
 * fills lookup lists: ids by level, boss songs, non-hidden songs, and hidden songs grouped by
 * character through their background. notePath and mrPath must be set before loading, because they
 * are prefixed to the note and sound file names. The lookup lists are only ever appended to, so
 * loading twice duplicates their entries while songInfoData is replaced.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class RHSongHandler
{
    // Field.
    public string notePath;
    public string mrPath;

    public Dictionary<string, SongInfo> songInfoData = new Dictionary<string, SongInfo>();
    /// <summary>
    /// Maps each numeric level to the ids of the songs at that level, in document order.
    /// </summary>
    public Dictionary<int, List<string>> levelCache = new Dictionary<int, List<string>>();
    /// <summary>
    /// Only three characters ever get keys here, one per non-boss background; hidden songs with any
    /// other background are not listed.
    /// </summary>
    public Dictionary<CHARACTER, List<string>> hiddenSongDict = new Dictionary<CHARACTER, List<string>>();
    /// <summary>
    /// Holds every song whose hiddenSong flag is false, boss songs included.
    /// </summary>
    public List<string> normalSongList = new List<string>();
    public List<string> bossStageList = new List<string>();

    // Methods.
    public void LoadSongInfo(TextAsset songInfoXml)
    {
        songInfoData = ParseSongInfoXml(songInfoXml);
    }

    public void LoadSongInfo(string path)
    {
        TextAsset asset = Resources.Load<TextAsset>(path);
        LoadSongInfo(asset);
    }

    private Dictionary<string, SongInfo> ParseSongInfoXml(TextAsset songInfoXml)
    {
        Dictionary<string, SongInfo> songInfoDict = new Dictionary<string, SongInfo>();
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(songInfoXml.text);

        XmlNodeList songInfoNodeList = xmlDoc.GetElementsByTagName("SongInfo");

        for (int index = 0; index < songInfoNodeList.Count; index++)
        {
            SongInfo songInfo = GetSongInfoFromElement(songInfoNodeList[index]);

            // The caches are filled before the dictionary insert, so a repeated id leaves two
            // entries in the lists while the dictionary keeps only the last record.
            RegisterLevelCache(songInfo.level, songInfo.id);
            RegisterBossChache(songInfo);
            RegisterNormalSongCache(songInfo);
            RegisterHiddenSong(songInfo);

            songInfoDict[songInfo.id] = songInfo;
        }

        return songInfoDict;
    }

    private SongInfo GetSongInfoFromElement(XmlNode songInfoElement)
    {
        SongInfo newSongInfo = new SongInfo();

        newSongInfo.title = songInfoElement.Attributes[SONG_INFO_TAGS.title.ToString()].Value;
        // Plain concatenation: notePath and mrPath must already end with whatever separator the
        // resource path needs.
        newSongInfo.noteFileName = notePath + songInfoElement.Attributes[SONG_INFO_TAGS.noteFileName.ToString()].Value;
        newSongInfo.soundFileName = mrPath + songInfoElement.Attributes[SONG_INFO_TAGS.soundFileName.ToString()].Value;
        newSongInfo.id = songInfoElement.Attributes[SONG_INFO_TAGS.id.ToString()].Value;
        // The background attribute has the form "group-scene"; FillBackgroundInfo splits it into a
        // background and a start scene number.
        FillBackgroundInfo(
            songInfoElement.Attributes[SONG_INFO_TAGS.backGround.ToString()].Value,
            out newSongInfo.backGround,
            out newSongInfo.startSceneNum);
        // Parsing with the invariant culture lets a value such as "120.5" read the same on every
        // device locale; a failed parse leaves bpm at 0.
        float.TryParse(songInfoElement.Attributes[SONG_INFO_TAGS.bpm.ToString()].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out newSongInfo.bpm);
        // A missing or non-numeric level becomes 0, which then works as a real key in levelCache.
        int.TryParse(songInfoElement.Attributes[SONG_INFO_TAGS.level.ToString()].Value, out newSongInfo.level);
        // bool.TryParse accepts "true" or "false" in any letter case; any other text leaves the
        // flag false.
        bool.TryParse(songInfoElement.Attributes[SONG_INFO_TAGS.bossStage.ToString()].Value, out newSongInfo.bossStage);
        bool.TryParse(songInfoElement.Attributes[SONG_INFO_TAGS.hiddenSong.ToString()].Value, out newSongInfo.hiddenSong);

        return newSongInfo;
    }

    private void RegisterBossChache(SongInfo songInfo)
    {
        if (songInfo.bossStage)
        {
            bossStageList.Add(songInfo.id);
        }
    }

    private void RegisterNormalSongCache(SongInfo info)
    {
        if (!info.hiddenSong)
        {
            normalSongList.Add(info.id);
        }
    }

    private void RegisterLevelCache(int level, string id)
    {
        if (!levelCache.ContainsKey(level))
        {
            levelCache[level] = new List<string>();
        }

        levelCache[level].Add(id);
    }

    private void RegisterHiddenSong(SongInfo songInfo)
    {
        if (songInfo.hiddenSong)
        {
            // A hidden song with a boss background matches no case, so it is in neither
            // normalSongList nor hiddenSongDict.
            switch (songInfo.backGround)
            {
                case BACKGROUND.Cherryblossom:
                    if (!(hiddenSongDict.ContainsKey(CHARACTER.JULY_ANN)))
                    {
                        hiddenSongDict[CHARACTER.JULY_ANN] = new List<string>();
                    }

                    hiddenSongDict[CHARACTER.JULY_ANN].Add(songInfo.id);
                    break;
                case BACKGROUND.SpaceAttack:
                    if (!(hiddenSongDict.ContainsKey(CHARACTER.MC_WAYNE)))
                    {
                        hiddenSongDict[CHARACTER.MC_WAYNE] = new List<string>();
                    }

                    hiddenSongDict[CHARACTER.MC_WAYNE].Add(songInfo.id);
                    break;
                case BACKGROUND.Nightmare:
                    if (!(hiddenSongDict.ContainsKey(CHARACTER.SIMPLEY_LITA)))
                    {
                        hiddenSongDict[CHARACTER.SIMPLEY_LITA] = new List<string>();
                    }

                    hiddenSongDict[CHARACTER.SIMPLEY_LITA].Add(songInfo.id);
                    break;
            }   
        }
    }

    /// <summary>
    /// Examples: "2-6" gives SpaceAttackBoss with start scene 6, "3-2" gives Nightmare with 2, and
    /// an unknown group such as "4-1" keeps the default Cherryblossom. The string must contain a
    /// '-', otherwise index [1] is out of range.
    /// </summary>
    private void FillBackgroundInfo(string backgroundString, out BACKGROUND background, out int startSceneNum)
    {
        background = BACKGROUND.Cherryblossom;
        string backgroundNumberString = backgroundString.Split('-')[1];

        switch (backgroundString.Split('-')[0])
        {
            case "1":
                background = (backgroundNumberString == "6") ? BACKGROUND.CherryblossomBoss : BACKGROUND.Cherryblossom;
                break;
            case "2":
                background = (backgroundNumberString == "6") ? BACKGROUND.SpaceAttackBoss : BACKGROUND.SpaceAttack;
                break;
            case "3":
                background = (backgroundNumberString == "6") ? BACKGROUND.NightmareBoss : BACKGROUND.Nightmare;
                break;
            default:
                break;
        }

        startSceneNum = 1;
        // The part after the dash becomes the start scene, for example 6 for "2-6".
        int.TryParse(backgroundString.Split('-')[1], out startSceneNum);
    }
}
