/*
 * Saves the data manager's data when the application quits.
 */
using UnityEngine;

public class RHGameSave : MonoBehaviour {

	void OnApplicationQuit() {
        RHSMainManager.Instance.dataManager.SaveData();
	}
}
