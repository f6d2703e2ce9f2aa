using UnityEngine;

public class RH_SendMassageReceiver : MonoBehaviour {
	
	public void OnFever(){
		
	}
	
	public void OnFeverEnd(){}
	
}
