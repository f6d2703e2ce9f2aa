/*
 * Rolls the coin and ticket labels toward the values in RHSMainManager, changing each by at most
 * numChangeSpeed per frame, and formats them with commas.
 */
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
		coin = RHSMainManager.Instance.userInfo.coin;
		ticket = RHSMainManager.Instance.iTICKET_POINT;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Example: shown 1000, actual 1350, speed 100 gives 1100, 1200, 1300, then 1350.
		coin += Mathf.Clamp(RHSMainManager.Instance.userInfo.coin - coin, -numChangeSpeed, numChangeSpeed);
		ticket += Mathf.Clamp(RHSMainManager.Instance.iTICKET_POINT - ticket, -numChangeSpeed, numChangeSpeed);
		coinLabel.text = QuameZa_NumberComma.AddCommaToNumber(coin);
		ticketLabel.text = QuameZa_NumberComma.AddCommaToNumber(ticket);
	}
}
