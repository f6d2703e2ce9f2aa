/*
 * Turns an XML note chart into an array of notes, each with an integer pattern and a float hit
 * time. It also provides a comparison that orders notes by hit time.
 */
using UnityEngine;
using System.Xml;

namespace QuameZa.XML
{
    public class RHNote
    {
        public static NoteElement[] ParseNoteData(TextAsset noteDocData)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(noteDocData.text);
            XmlElement xmlRoot = xmlDoc.DocumentElement;

            int tempNoteCount;
            // Notes are the children of the root's first child. Attributes are read by position,
            // so the first must be the pattern and the second the hit time.
            XmlNodeList notes = xmlRoot.ChildNodes[0].ChildNodes;
            tempNoteCount = notes.Count;
            NoteElement[] parseNote = new NoteElement[tempNoteCount];
            for (int i = 0; i < tempNoteCount; i++)
            {
                // A value that fails to parse leaves 0 in that field instead of stopping the
                // parse.
                int.TryParse(notes[i].Attributes[0].Value, out parseNote[i].pattern);
                float.TryParse(notes[i].Attributes[1].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parseNote[i].hitTime);
            }

            return parseNote;
        }
        /// <summary>
        /// Returns -1, 0 or 1 for ascending hit time; 1.5 against 2.0 gives -1.
        /// </summary>
        public static int CompareNoteElemet(NoteElement note1, NoteElement note2)
        {
            if (note1.hitTime > note2.hitTime)
            {
                return 1;
            }
            else if (note1.hitTime < note2.hitTime)
            {
                return -1;
            }

            return 0;
        }
    }
}
