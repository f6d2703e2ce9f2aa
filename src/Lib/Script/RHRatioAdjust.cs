/*
 * At Start, sets the frame-rate target to 60 and selects the tk2d platform; ChangeRatio applies
 * one viewport rect to every camera in Camera.allCameras.
 */
using UnityEngine;

public class RHRatioAdjust : MonoBehaviour
{
    void Start()
    {
		Application.targetFrameRate = 60;
        tk2dSystem.CurrentPlatform = "4x";
    }
    
    void ChangeRatio(Rect targetSize)
    {
        foreach (Camera c in Camera.allCameras)
        {
            c.rect = targetSize;
        }
    }
}
