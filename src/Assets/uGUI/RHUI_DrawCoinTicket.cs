using UnityEngine;

public class RHUI_DrawCoinTicket : MonoBehaviour {

	// Use this for initialization
	
	public UILabel coinLabel;
	public UILabel ticketLabel;
	
	int coin;
	int ticket;
	
	public int numChangeSpeed = 100;
	
	void Awake()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
