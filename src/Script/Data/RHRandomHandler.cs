/*
 * Loads an XML resource of song ids grouped by difficulty into randomInfoData, then draws random
 * songs from those pools; a LoadRandomInfo call must come before any pick. For most levels three
 * distinct songs come from one pool. shuffle1 instead takes one song from each of the five shuffle
 * pools. Picks within a pool come back in pool order, not in draw order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

using QuameZa.Data;

public class RHRandomHandler : MonoBehaviour {

    // Enumerate Definition.

    private enum DIFFICULT_LEVEL
    {
        /// <summary>
        /// GetRandomSongIds casts LEVEL_OF_DIFFICULTY straight to this enum, so member order here
        /// must match that enum's numeric values.
        /// </summary>
        easy,
        normal,
        hard,
        /// <summary>
        /// shuffle1 to shuffle5 must stay consecutive, because both the XML "grade" mapping and
        /// PickShuffleSongIDs reach them by adding an offset to shuffle1.
        /// </summary>
        shuffle1,
        shuffle2,
        shuffle3,
        shuffle4,
        shuffle5,

        MaxValue,
        /// <summary>
        /// Level nodes whose id is not recognized are stored under this key.
        /// </summary>
        Default
    };

    // Field.
    private Dictionary<DIFFICULT_LEVEL, List<string>> randomInfoData = new Dictionary<DIFFICULT_LEVEL, List<string>>();

    // Methods.

    public List<string> GetRandomSongIds(LEVEL_OF_DIFFICULTY level)
    {
        List<string> ids = new List<string>();
        // The conversion is by integer value only; no names are compared.
        DIFFICULT_LEVEL diffLevel = (DIFFICULT_LEVEL)level;

        switch (diffLevel)
        {
            // Only shuffle1 triggers the five-pool draw; every other value, including shuffle2 to
            // shuffle5, goes to the single-pool path below.
            case DIFFICULT_LEVEL.shuffle1:
                ids = PickShuffleSongIDs(5);
                break;
            default:
                // The pool for diffLevel must exist in randomInfoData and hold at least three ids,
                // because PickRandomNumbers keeps drawing until it has three distinct indices.
                ids = PickRandomSongIDs(diffLevel, 3);
                break;
        }

        return ids;
    }

    public void LoadRandomInfo(TextAsset randomInfoXml)
    {
        // Replaces the whole table, so pools from an earlier load do not survive.
        randomInfoData = ParseRandomInfoXml(randomInfoXml);
    }

    public void LoadRandomInfo(string path)
    {
        TextAsset asset = Resources.Load<TextAsset>(path);
        LoadRandomInfo(asset);
    }

    private Dictionary<DIFFICULT_LEVEL, List<string>> ParseRandomInfoXml(TextAsset randomInfoXml)
    {
        Dictionary<DIFFICULT_LEVEL, List<string>> randomSongDict = new Dictionary<DIFFICULT_LEVEL, List<string>>();
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(randomInfoXml.text);

        XmlNodeList levelNodeList = xmlDoc.GetElementsByTagName("Level");

        for (int index = 0; index < levelNodeList.Count; index++)
        {
            DIFFICULT_LEVEL difficult = DIFFICULT_LEVEL.Default;  // XML 정보의 무결성을 위한 Default 설정

            switch (levelNodeList[index].Attributes["id"].Value)
            {
                case "easy":
                    difficult = DIFFICULT_LEVEL.easy;
                    break;
                case "normal":
                    difficult = DIFFICULT_LEVEL.normal;
                    break;
                case "hard":
                    difficult = DIFFICULT_LEVEL.hard;
                    break;
                case "shuffle":
                    // Example: grade "3" gives shuffle1 + 3 - 1, which is shuffle3.
                    int level = 1;
                    int.TryParse(levelNodeList[index].Attributes["grade"].Value, out level);
                    difficult = (DIFFICULT_LEVEL)((int)DIFFICULT_LEVEL.shuffle1 + level - 1);
                    break;
                default:
                    break;
            }

            // A later Level node that maps to the same key replaces the earlier node's list.
            randomSongDict[difficult] = ParseLevelNode(levelNodeList[index]);
        }

        return randomSongDict;
    }

    private List<string> ParseLevelNode(XmlNode levelNode)
    {
        List<string> songIds = new List<string>();

        XmlNodeList songNodeList = levelNode.ChildNodes;

        for (int index = 0; index < songNodeList.Count; index++)
        {
            // Every child node of a Level must carry an "id" attribute.
            songIds.Add(songNodeList[index].Attributes["id"].Value);
        }

        return songIds;
    }

    private List<string> PickShuffleSongIDs(int count)
    {
        List<string> ids = new List<string>();
        int startIndex = (int)DIFFICULT_LEVEL.shuffle1;

        for (int i = 0; i < count; i++)
        {
            // The i-th pick comes from pool shuffle1 + i, so all five shuffle pools must be loaded
            // and non-empty.
            ids.Add(PickRandomSongIDs((DIFFICULT_LEVEL)(startIndex + i), 1)[0]);
        }

        return ids;
    }

    private List<string> PickRandomSongIDs(DIFFICULT_LEVEL level, int count)
    {
        List<string> randomSongIds = new List<string>();
        // Draws count distinct indices into this level's pool, then maps them back to song ids.
        List<int> randomNumber = PickRandomNumbers(count, randomInfoData[level].Count);

        foreach (int number in randomNumber)
        {
            randomSongIds.Add(randomInfoData[level][number]);
        }

        return randomSongIds;
    }

    private List<int> PickRandomNumbers(int count, int maxRange)
    {
        List<int> randomNumbers = new List<int>();

        // Rejection sampling: each draw in [0, maxRange) is retried until it differs from every
        // index already chosen, so count must not exceed maxRange.
        while (randomNumbers.Count != count)
        {
            int random;
            do
            {
                random = Random.Range(0, maxRange);
            } while (randomNumbers.Contains(random));

            randomNumbers.Add(random);
        }

        // Sorting returns indices in ascending order, so the chosen songs keep their order in the
        // XML list.
        randomNumbers.Sort();

        return randomNumbers;
    }

}
