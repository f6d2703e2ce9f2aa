/*
 * Loads one XML resource, parses it once, and reads four sections from it: achievement message
 * halves, tip messages, dialogue scripts per episode, and popup notice texts. Achievement texts
 * are stored as a front part and a back part, which GetAchievementString joins around a value.
 * Each section is found by tag name, and its first match must exist. Any literal backslash-n
 * sequence in a message becomes a real line break.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using QuameZa.Data;

public class RHStringHandler
{

    // Structure Definition

    private struct AchievementString
    {
        /// <summary>
        /// Text placed before the value, read from the "frontString" attribute.
        /// </summary>
        public string frontStr;
        /// <summary>
        /// Text placed after the value, read from the "endString" attribute.
        /// </summary>
        public string behindStr;
    }

    // Field.
    private Dictionary<ACHIEVEMENT_TYPE, AchievementString> achievementMessages = new Dictionary<ACHIEVEMENT_TYPE, AchievementString>();
    private List<string> tipMessages = new List<string>();

    /// <summary>
    /// Keyed by episode id; each list holds that episode's dialogue lines in document order.
    /// </summary>
    public Dictionary<int, List<DialogueInfo>> dialogueMessageDict = new Dictionary<int, List<DialogueInfo>>();
    public Dictionary<NOTICE_MESSAGE, string> noticeMessageDict = new Dictionary<NOTICE_MESSAGE, string>();
    
    // Method.

    public void LoadStringInfo(string path)
    {
        TextAsset asset = Resources.Load<TextAsset>(path);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(asset.text);

        // The four sections are parsed and assigned one after another, so an exception in a later
        // section leaves the earlier fields already replaced.
        this.achievementMessages = ParseAchievementMessage(xmlDoc);
        this.tipMessages = ParseTipMessage(xmlDoc);
        this.dialogueMessageDict = ParseStringXml(xmlDoc);
        this.noticeMessageDict = ParseNoticeMessage(xmlDoc);
    }

    /// <summary>
    /// Example: Score_Up with 1234567 formats as "{0:N0}", which adds group separators such as
    /// "1,234,567" under an en-US culture. Stage_Clear, Judge_Miss_Down, BoxItem_Up and
    /// BoxItem_Down ignore value, and every other type inserts it plainly, as in "5". The type must
    /// have been loaded, or the dictionary lookup throws.
    /// </summary>
    public string GetAchievementString(ACHIEVEMENT_TYPE achievement, int value = 0)
    {
        string achievementString = string.Empty;

        switch (achievement)
        {
            case ACHIEVEMENT_TYPE.Stage_Clear:
                achievementString = achievementMessages[achievement].frontStr + achievementMessages[achievement].behindStr;
                break;
            case ACHIEVEMENT_TYPE.Score_Up:
                achievementString = achievementMessages[achievement].frontStr + string.Format("{0:N0}", value) + achievementMessages[achievement].behindStr;
                break;
            case ACHIEVEMENT_TYPE.Judge_Miss_Down:
            case ACHIEVEMENT_TYPE.BoxItem_Up:
            case ACHIEVEMENT_TYPE.BoxItem_Down:
                achievementString = achievementMessages[achievement].frontStr + achievementMessages[achievement].behindStr;
                break;
            default:
                achievementString = achievementMessages[achievement].frontStr + value.ToString() + achievementMessages[achievement].behindStr;
                break;
        }
        return achievementString;
    }

    public string GetRandomTipMessage()
    {
        // The int overload of Random.Range excludes its upper bound, so any tip index can be
        // chosen; at least one tip must be loaded.
        return tipMessages[Random.Range(0, tipMessages.Count)];
    }

    private Dictionary<NOTICE_MESSAGE, string> ParseNoticeMessage(XmlDocument xmlDoc)
    {
        Dictionary<NOTICE_MESSAGE, string> originNoticeMessageDict = new Dictionary<NOTICE_MESSAGE, string>();

        // Takes the first PopupMessages element; if there is none, reading ChildNodes on the null
        // result throws.
        XmlNode popupMessages = xmlDoc.GetElementsByTagName("PopupMessages")[0];
        XmlNodeList messageNodeList = popupMessages.ChildNodes;
        for (int index = 0; index < messageNodeList.Count; index++)
        {
            // The id must exactly match a NOTICE_MESSAGE name, or Enum.Parse throws.
            NOTICE_MESSAGE noticeMesssage = (NOTICE_MESSAGE)System.Enum.Parse(typeof(NOTICE_MESSAGE), messageNodeList[index].Attributes["id"].Value);
            string contents = messageNodeList[index].Attributes["message"].Value;
            // The verbatim @"\n" is the two characters backslash and n, which this replaces with a
            // real newline.
            contents = contents.Replace(@"\n", "\n");

            originNoticeMessageDict[noticeMesssage] = contents;
        }

        return originNoticeMessageDict;
    }

    private Dictionary<ACHIEVEMENT_TYPE, AchievementString> ParseAchievementMessage(XmlDocument xmlDoc)
    {
        Dictionary<ACHIEVEMENT_TYPE, AchievementString> originAchievementMessages = new Dictionary<ACHIEVEMENT_TYPE, AchievementString>();

        XmlNode achievementMessages = xmlDoc.GetElementsByTagName("AchievementMessages")[0];
        XmlNodeList achievementNodeList = achievementMessages.ChildNodes;
        for (int index = 0; index < achievementNodeList.Count; index++)
        {
            ACHIEVEMENT_TYPE achievement = (ACHIEVEMENT_TYPE)System.Enum.Parse(typeof(ACHIEVEMENT_TYPE), achievementNodeList[index].Attributes["category"].Value);

            AchievementString achievementString = new AchievementString();
            achievementString.frontStr = achievementNodeList[index].Attributes["frontString"].Value;
            achievementString.behindStr = achievementNodeList[index].Attributes["endString"].Value;

            // A repeated category overwrites the earlier pair.
            originAchievementMessages[achievement] = achievementString;
        }

        return originAchievementMessages;
    }

    private List<string> ParseTipMessage(XmlDocument xmlDoc)
    {
        List<string> originTipMessages = new List<string>();

        XmlNode tipMessageNodeList = xmlDoc.GetElementsByTagName("TipMessages")[0];
        XmlNodeList tipNodeList = tipMessageNodeList.ChildNodes;

        for (int index = 0; index < tipNodeList.Count; index++)
        {
            // Every child of TipMessages must have a "string" attribute.
            originTipMessages.Add(tipNodeList[index].Attributes["string"].Value.Replace(@"\n", "\n"));
        }

        return originTipMessages;
    }

    private Dictionary<int, List<DialogueInfo>> ParseStringXml(XmlDocument xmlDoc)
    {
        Dictionary<int, List<DialogueInfo>> dialogueMessageDict = new Dictionary<int, List<DialogueInfo>>();

        XmlNode scriptsNode = xmlDoc.GetElementsByTagName("Scripts")[0];
        XmlNodeList epsisodeNodeList = scriptsNode.ChildNodes;

        for (var index = 0; index < epsisodeNodeList.Count; index++)
        {
            // int.Parse throws on a non-numeric id; a repeated episode id starts a fresh list that
            // replaces the earlier one.
            int episodeNumber = int.Parse(epsisodeNodeList[index].Attributes["id"].Value);
            dialogueMessageDict[episodeNumber] = new List<DialogueInfo>();

            for (int stageIndex = 0; stageIndex < epsisodeNodeList[index].ChildNodes.Count; stageIndex++)
            {
                XmlNode stageNode = epsisodeNodeList[index].ChildNodes[stageIndex];
                // Each child of an episode node is one dialogue line, so list positions follow the
                // XML order.
                DialogueInfo dialogue = ParseDialogueNode(stageNode);

                dialogueMessageDict[episodeNumber].Add(dialogue);
            }
        }

        return dialogueMessageDict;
    }

    private DialogueInfo ParseDialogueNode(XmlNode stringNode)
    {
        DialogueInfo newDialogue = new DialogueInfo();

        // The numeric "id" attribute is stored as characterIndex; int.Parse throws if it is not a
        // number.
        newDialogue.characterIndex = int.Parse(stringNode.Attributes["id"].Value);
        newDialogue.dialogue = stringNode.Attributes["string"].Value;
        newDialogue.speakerName = stringNode.Attributes["speaker"].Value;

        newDialogue.dialogue = newDialogue.dialogue.Replace(@"\n", "\n");

        return newDialogue;
    }
}
