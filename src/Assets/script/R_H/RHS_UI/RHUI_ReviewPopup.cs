/*
 * Shows the review request text stored in desc, and on request opens the store review page and
 * closes itself.
 */
using UnityEngine;

public class RHUI_ReviewPopup : MonoBehaviour 
{
    [HideInInspector]
    public string desc = string.Empty;
    public UILabel reviewDescLabel;

    private void OnEnable()
    {
        if (reviewDescLabel != null)
        {
            // desc is read only on enable.
            reviewDescLabel.text = desc;
        }
    }

    public void OpenReviewPageURL()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
        gameObject.SetActive(false);
    }
}
