// The lobby's track play, random play and jukebox screens, with the track popup under F_Popup.
using System.Collections.Generic;
using UnityEngine;

public static partial class Game
{
	static RHUI_TrackPlayHandler BuildTrackScreen(GameObject screen, GameObject root, GameObject popupAnchor)
	{
		var handler = screen.AddComponent<RHUI_TrackPlayHandler>();
		handler.characterSelect = CharacterSelect(screen);
		Build.Fill(handler);
		return handler;
	}

	static RHUI_RandomPlayHandler BuildRandomScreen(GameObject screen, GameObject root, GameObject popupAnchor)
	{
		var handler = screen.AddComponent<RHUI_RandomPlayHandler>();
		handler.characterSelect = CharacterSelect(screen);
		Build.Fill(handler);
		return handler;
	}

	static RHUI_JukeBoxHandler BuildJukeboxScreen(GameObject screen, GameObject root)
	{
		var handler = screen.AddComponent<RHUI_JukeBoxHandler>();
		Build.Fill(handler);
		return handler;
	}

	static RHUI_CharacterSelect CharacterSelect(GameObject screen)
	{
		var select = Build.Comp<RHUI_CharacterSelect>("CharacterSelect", screen);
		select.characterList = new List<GameObject> { Build.Obj("Ann", select.gameObject), Build.Obj("Wayne", select.gameObject), Build.Obj("Lita", select.gameObject) };
		Build.Fill(select);
		return select;
	}
}
