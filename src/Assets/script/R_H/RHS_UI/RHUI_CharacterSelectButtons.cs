/*
 * Holds the character select button objects as an inspector-assigned list.
 */
using UnityEngine;
using System.Collections.Generic;

public class RHUI_CharacterSelectButtons : MonoBehaviour 
{
    public List<GameObject> characterSelectButtonsList;
}
