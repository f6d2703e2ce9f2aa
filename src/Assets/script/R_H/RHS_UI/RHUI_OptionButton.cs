/*
 * Opens the option popup by activating its object when this button is clicked.
 */
using UnityEngine;

public class RHUI_OptionButton : MonoBehaviour 
{
    public GameObject optionPopup;

    private void OnClick()
    {
        ActiveOptionPopup();
    }

    private void ActiveOptionPopup()
    {
        optionPopup.SetActive(true);
    }
}
