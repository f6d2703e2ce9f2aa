// The lobby's result screens and popups: notices, tutorials, review, options, system notice, debug, shop.
using System.Collections.Generic;
using UnityEngine;

public static partial class Game
{
	static RHUI_ResultHandler BuildResultScreens(GameObject screen, GameObject root)
	{
		var handler = screen.AddComponent<RHUI_ResultHandler>();
		Build.Fill(handler, ("resultScreenList", 5));
		return handler;
	}

	static RHUI_MessagePopup BuildLobbyPopups(GameObject root, GameObject popupAnchor)
	{
		var popup = Build.Comp<RHUI_MessagePopup>("MessagePopup", root);
		Build.Fill(popup, ("activeList", 1));
		return popup;
	}
}
