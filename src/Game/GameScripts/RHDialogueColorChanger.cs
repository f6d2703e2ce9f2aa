/*
 * Maps dialogue characters to colors and writes the chosen color to one shared material. Awake
 * copies the inspector array into a dictionary, where a later duplicate entry overwrites an
 * earlier one. SetColor indexes that dictionary directly, so a character absent from the array
 * throws KeyNotFoundException. The int overload casts a plain index to the enum.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime;

public class RHDialogueColorChanger : MonoBehaviour {

    [System.Serializable]
    public class DialogCharacterColor
    {
        public DIALOGUE_CHARACTER_INDEX character;
        public Color color;
    }

    public Material targetMaterial;
    public DialogCharacterColor[] characterColorArray;
    Dictionary<DIALOGUE_CHARACTER_INDEX, Color> characterColorDict = new Dictionary<DIALOGUE_CHARACTER_INDEX, Color>();

    void Awake()
    {
        foreach (var CharacterColor in characterColorArray)
        {
            characterColorDict[CharacterColor.character] = CharacterColor.color;
        }
    }

    public void SetColor(DIALOGUE_CHARACTER_INDEX character)
    {
        targetMaterial.color = characterColorDict[character];
    }

    public void SetColor(int characterIndex)
    {
        SetColor((DIALOGUE_CHARACTER_INDEX)characterIndex);
    }
}
