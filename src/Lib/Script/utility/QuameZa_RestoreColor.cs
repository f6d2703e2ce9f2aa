/*
 * At Start, writes targetColor, opaque black by default, into the assigned material's colour;
 * every renderer sharing that material shows the change.
 */
using UnityEngine;

public class QuameZa_RestoreColor : MonoBehaviour
{
    public Material targetMaterial;
    public Color targetColor = new Color(0, 0, 0, 1);

    //////////////////////////////////////////////////////////////////////////////////////////

    void Start()
    {
        targetMaterial.color = targetColor;
    }
}
