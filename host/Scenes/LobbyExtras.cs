// The lobby's result screens and popups: notices, tutorials, review, options, system notice, debug, shop and rank list.
using System.Collections.Generic;
using UnityEngine;

public static partial class Game
{
	/// <summary>
	/// The counter order used by Counters, which also builds each result field name from these
	/// names.
	/// </summary>
	static readonly string[] CounterNames = { "Score", "MaxCombo", "Perfect", "Great", "Good", "Bad", "Miss" };

	// The result screens in the order of UI_SCENE_STATE (story, track, random), under the UIManager.
	static RHUI_ResultHandler BuildResultScreens(GameObject screen, GameObject root)
	{
		var handler = screen.AddComponent<RHUI_ResultHandler>();
		// The three result objects are children of root, not of screen, and each starts inactive.
		handler.resultScreenList = new List<GameObject> { StoryResult(root), TrackResult(root), RandomResult(root) };
		return handler;
	}

	static GameObject StoryResult(GameObject root)
	{
		var go = Build.Obj("StoryResult", root, null, false);
		var result = go.AddComponent<RHUI_ResultStory>();
		Counters(go, result);
		result.achievementLabel = new List<UILabel>();
		result.starMark = new List<GameObject>();
		// The touch protect gets a TouchBlock object that starts inactive, plus the star
		// animations it watches.
		var protect = Build.Comp<RHUI_TouchProtectFromAnimation>("TouchProtect", go);
		protect.targetObj = Build.Obj("TouchBlock", go, null, false);
		protect.animationList = new List<Animation>();
		for (int m = 1; m <= 3; m++)
		{
			result.achievementLabel.Add(Build.Label("Mission" + m, go));
			var star = Build.Label("MissionStar" + m, go, "earned", false).gameObject;
			Build.Anim(star, Build.Clip("star_new", 0.5f));
			// The stars get staggered delays of 0.2 seconds times the mission number: 0.2, 0.4 and
			// 0.6 seconds.
			star.AddComponent<RHUI_AnimationDelay>().delay = 0.2f * m;
			star.AddComponent<AudioSource>().playOnAwake = false;
			star.AddComponent<RHUI_SFXSound>();
			result.starMark.Add(star);
			// The Animation is read back with GetComponent because Build.Anim put it on this star
			// just above.
			protect.animationList.Add(star.GetComponent<Animation>());
		}
		result.closeButton = CloseResultButton(go, root);
		return go;
	}

	static GameObject TrackResult(GameObject root)
	{
		var go = Build.Obj("TrackResult", root, null, false);
		var result = go.AddComponent<RHUI_ResultTrackPlay>();
		Counters(go, result);
		result.nextScoreLabel = Build.Label("NextScore", go);
		result.nextMark = Build.Label("NextGoal", go, "Next goal", false).gameObject;
		result.completeMark = Build.Label("Complete", go, "Complete", false).gameObject;
		result.medalParent = Build.Obj("Medal", go);
		// The medal parent plays a 0.5-second medal clip with a delay component, a silent-on-awake
		// AudioSource and RHUI_SFXSound.
		Build.Anim(result.medalParent, Build.Clip("medal_new", 0.5f));
		result.medalParent.AddComponent<RHUI_AnimationDelay>();
		result.medalParent.AddComponent<AudioSource>().playOnAwake = false;
		result.medalParent.AddComponent<RHUI_SFXSound>();
		result.medalList = new List<GameObject>();
		// medalList is ordered bronze, silver, gold, and each medal label starts inactive.
		foreach (string medal in new[] { "Bronze", "Silver", "Gold" })
			result.medalList.Add(Build.Label(medal, result.medalParent, medal + " medal", false).gameObject);
		result.medalNecklace = Build.Obj("Necklace", result.medalParent, null, false);
		result.noMedal = Build.Label("NoMedal", result.medalParent, "No medal", false).gameObject;
		result.closeButton = CloseResultButton(go, root);
		return go;
	}

	static GameObject RandomResult(GameObject root)
	{
		var go = Build.Obj("RandomResult", root, null, false);
		var result = go.AddComponent<RHUI_ResultRandomPlay>();
		Counters(go, result);
		result.highlightList = new List<GameObject>();
		result.rankScoreLabel = new List<UILabel>();
		result.rankLabel = new List<UILabel>();
		result.rankPortraitList = new List<RHUI_ResultRandomPortrait>();
		// Builds five rank rows. Each has a #r rank label, a best-score label, an inactive NEW
		// highlight with its clip, and a portrait holding one inactive label per character in the
		// order Ann, Wayne, Lita. The four result lists share the row order.
		for (int r = 1; r <= 5; r++)
		{
			var row = Build.Obj("Top" + r, go);
			result.rankLabel.Add(Build.Label("Rank", row, "#" + r));
			result.rankScoreLabel.Add(Build.Label("BestScore", row));
			var highlight = Build.Label("NewRecord", row, "NEW", false).gameObject;
			Build.Anim(highlight, Build.Clip("highlight", 0.5f));
			result.highlightList.Add(highlight);
			var portrait = Build.Comp<RHUI_ResultRandomPortrait>("Portrait", row);
			portrait.portraitList = new List<GameObject>();
			foreach (string name in new[] { "Ann", "Wayne", "Lita" })
				portrait.portraitList.Add(Build.Label(name, portrait.gameObject, name, false).gameObject);
			result.rankPortraitList.Add(portrait);
		}
		result.closeButton = CloseResultButton(go, root);
		return go;
	}

	// The seven counters of a result screen: a label each, with its number animation.
	static void Counters(GameObject screen, Component result)
	{
		foreach (string name in CounterNames)
		{
			var counter = Build.Label(name, screen).gameObject.AddComponent<RHUI_NumberAnimation>();
			counter.durtaionNumberChange = 0.01f;
			counter.durationTotalScore = 0.5f;
			// The field is found by reflection: the counter name with its first letter lowered,
			// plus Anim. For example, MaxCombo becomes maxComboAnim and Perfect becomes
			// perfectAnim. GetField returns null when no such public field exists, and SetValue on
			// null throws, so each result class passed here needs all seven fields.
			result.GetType().GetField(char.ToLower(name[0]) + name.Substring(1) + "Anim").SetValue(result, counter);
		}
	}

	static GameObject CloseResultButton(GameObject screen, GameObject root)
	{
		// Close starts inactive. Its RHUI_ResultCloseMessage sends CloseResult to the UIManager
		// root.
		var close = Build.Label("Close", screen, "Close", false).gameObject;
		close.AddComponent<BoxCollider>();
		var message = close.AddComponent<RHUI_ResultCloseMessage>();
		message.target = root;
		message.functionName = "CloseResult";
		return close;
	}

	// The notice popup with its tutorials and review popup; the option, system notice, debug, shop and rank panels.
	static RHUI_MessagePopup BuildLobbyPopups(GameObject root, GameObject popupAnchor)
	{
		var popup = Build.Comp<RHUI_MessagePopup>("MessagePopup", popupAnchor);
		var go = popup.gameObject;
		popup.backgroundObj = Build.Obj("Background", go, null, false);
		popup.windowObj = Build.Obj("Window", go, null, false);
		Build.Anim(popup.windowObj, Build.Clip("popup_open", 0.3f));
		popup.msgLabel = Build.Label("Message", popup.windowObj);
		// Back starts inactive and sends InactivePopup to the message popup's own object.
		popup.backButtonObj = Build.Button("Back", go, go, "InactivePopup", false);
		popup.backButtonTempObj = Build.Obj("BackTemp", go, null, false);

		popup.tutorial = Build.Obj("Tutorial", go, null, false).AddComponent<RHUI_Tutorial>();
		popup.tutorial.tutorialList = new List<GameObject>();
		// Adds one inactive tutorial label for each NOTICE_MESSAGE value from stageSelectTutorial
		// to channelSelectTutorial inclusive, each named after its value.
		for (var n = NOTICE_MESSAGE.stageSelectTutorial; n <= NOTICE_MESSAGE.channelSelectTutorial; n++)
			popup.tutorial.tutorialList.Add(Build.Label(n.ToString(), popup.tutorial.gameObject, "Tutorial: " + n, false).gameObject);
		Build.Button("Close", popup.tutorial.gameObject, popup.tutorial.gameObject, "CloseTutorial");

		popup.reviewPopup = Build.Obj("ReviewPopup", go, null, false);
		var review = popup.reviewPopup.AddComponent<RHUI_ReviewPopup>();
		review.reviewDescLabel = Build.Label("ReviewText", popup.reviewPopup);
		var reviewButton = Build.Button("Review", popup.reviewPopup, popup.reviewPopup, "OpenReviewPageURL");
		// The review button holds two UIButtonMessage components. One sends OpenReviewPageURL to
		// the review popup; the second sends OnSignal and has no target set here.
		// QuameZa_DisableAfterClick gets the button's collider.
		reviewButton.AddComponent<QuameZa_DisableAfterClick>().target = reviewButton.GetComponent<BoxCollider>();
		reviewButton.AddComponent<UIButtonMessage>().functionName = "OnSignal";
		CloseWindow(popup.reviewPopup);

		// These panels are built after the message popup. The options and system notice hang under
		// the popup anchor; debug, shop and rank list hang under the UIManager root.
		BuildOptions(root, popupAnchor);
		BuildSystemNotice(popupAnchor);
		BuildDebug(root);
		BuildShop(root);
		BuildRankList(root);
		return popup;
	}

	static void BuildOptions(GameObject root, GameObject popupAnchor)
	{
		var optionPopup = Build.Obj("OptionPopup", popupAnchor, null, false);
		optionPopup.AddComponent<RHUI_OptionPopup>();
		var tween = optionPopup.AddComponent<TweenScale>();
		// The opening tween scales up from zero over 0.2 seconds. CloseWindow below adds a second
		// TweenScale to the same object for closing.
		tween.from = Vector3.zero;
		tween.duration = 0.2f;
		optionPopup.AddComponent<RHUI_ScaleTweenRewinder>();
		Build.Label("Title", optionPopup, "Options");
		var master = Build.Label("MasterVolume", optionPopup, "Master volume").gameObject;
		master.AddComponent<RHUI_MasterVolume>().slider = Build.Comp<UISlider>("Slider", master);
		var sfx = Build.Label("SFXVolume", optionPopup, "Effect volume").gameObject;
		sfx.AddComponent<RHUI_SFXVolume>().slider = Build.Comp<UISlider>("Slider", sfx);
		var facebook = Build.Label("Facebook", optionPopup, "Facebook").gameObject;
		facebook.AddComponent<RHUI_FacebookConnect>();
		facebook.AddComponent<BoxCollider>();
		facebook.AddComponent<UIButtonMessage>().functionName = "OpenFacebook";
		CloseWindow(optionPopup);
		var noise = Build.Obj("Noise", optionPopup);
		Build.Anim(noise, Build.Clip("noise", 0.5f));
		// The noise's RHUI_NoiseActive gets the RHUI_AnimationDelay added to the same object.
		noise.AddComponent<RHUI_NoiseActive>().animDelay = noise.AddComponent<RHUI_AnimationDelay>();

		var button = Build.Label("OptionButton", root, "Option").gameObject;
		button.AddComponent<BoxCollider>();
		// The Option button lives under the UIManager root, outside the popup, and holds the
		// reference to the popup it opens.
		button.AddComponent<RHUI_OptionButton>().optionPopup = optionPopup;
	}

	// A popup's Close: RHCloseWindow plays its closing tween (one to zero), whose end sends OnClosed to turn the popup off.
	static void CloseWindow(GameObject popup)
	{
		var closing = popup.AddComponent<TweenScale>();
		// The closing tween starts disabled, and its finish callback goes to the popup itself. The
		// Close button sends OnClose to the popup, where RHCloseWindow is, and carries a
		// 0.2-second close sound.
		closing.to = Vector3.zero;
		closing.duration = 0.2f;
		closing.eventReceiver = popup;
		closing.callWhenFinished = "OnClosed";
		closing.enabled = false;
		var close = popup.AddComponent<RHCloseWindow>();
		close.obj = popup;
		close.scale = closing;
		Build.Button("Close", popup, popup, "OnClose").AddComponent<RHUI_GUISound>().audioClip = new AudioClip("close", 0.2f);
	}

	// The Escape notice: "quit the game?" with Close and Quit.
	static void BuildSystemNotice(GameObject popupAnchor)
	{
		var notice = Build.Comp<RHUI_SystemNotice>("SystemNotice", popupAnchor);
		notice.greyBack = Build.Obj("GreyBack", notice.gameObject, null, false);
		notice.noticeWindow = Build.Obj("Window", notice.gameObject, null, false);
		var tween = notice.noticeWindow.AddComponent<TweenScale>();
		tween.from = Vector3.zero;
		tween.duration = 0.2f;
		notice.tweener = tween;
		Build.Label("Text", notice.noticeWindow, "Quit Radiohammer?");
		Build.Button("Close", notice.noticeWindow, notice.gameObject, "OnClose");
		var quit = Build.Obj("Quit", notice.noticeWindow);
		quit.AddComponent<BoxCollider>();
		// Quit does not call the notice directly. RHUI_DelayFromOnClick is configured with a
		// 0.2-second delay, the notice object as target, OnQuitApp as function, and an inactive
		// TouchBlock object.
		var delay = quit.AddComponent<RHUI_DelayFromOnClick>();
		delay.delay = 0.2f;
		delay.target = notice.gameObject;
		delay.function = "OnQuitApp";
		delay.touchProtect = Build.Obj("TouchBlock", notice.noticeWindow, null, false);
	}

	static void BuildDebug(GameObject root)
	{
		var debug = Build.Comp<QuameZa_Debug>("Debug", root);
		Build.Button("UnlockAll", debug.gameObject, debug.gameObject, "OnUnlockAllContentsMessage");
		Build.Button("Reset", debug.gameObject, debug.gameObject, "OnResetContentsMessage");
		// The checkbox reports to the debug object through its eventReceiver and functionName.
		var autoPlay = Build.Obj("AutoPlay", debug.gameObject).AddComponent<UICheckbox>();
		autoPlay.gameObject.AddComponent<BoxCollider>();
		autoPlay.eventReceiver = debug.gameObject;
		autoPlay.functionName = "OnAutoPlayCheckboxMessage";
	}

	// The Radiohammer 1 shop: item pick buttons, buy, counts, tooltip, and the user's level, coins and stage selector.
	static readonly (string pick, string tip, ITEM item)[] ShopItems =
	{
		("Recover", "OnPotion", ITEM.RECOVERY), ("ComboDefence", "OnComboShild", ITEM.COMBO_DEFENCE), ("ComboStart", "OnComboStart", ITEM.COMBO_START),
		("FeverCombo", "OnExp", ITEM.FEVER_COMBO), ("FeverUp", "OnFever", ITEM.FEVER_UP), ("FeverStart", "OnFeverStart", ITEM.FEVER_START),
	};

	/// <summary>
	/// Each ShopItems entry makes one pick button under the shop. It sends OnClick_ plus the pick
	/// name to the shop and, through a second UIButtonMessage, the tip function to the tooltip.
	/// Example: Recover sends OnClick_Recover and OnPotion.
	/// </summary>
	static void BuildShop(GameObject root)
	{
		var shop = Build.Comp<RHUI_ItemBuy>("Shop", root).gameObject;
		var tip = Build.Comp<RHShopToolTip>("ToolTip", shop);
		tip.icon = Build.Comp<UISprite>("Icon", tip.gameObject);
		tip.itemName = Build.Label("ItemName", tip.gameObject);
		tip.itemPrice = Build.Label("ItemPrice", tip.gameObject);
		tip.itemTip = Build.Label("ItemTip", tip.gameObject);
		foreach (var s in ShopItems)
		{
			var pick = Build.Button(s.pick, shop, shop, "OnClick_" + s.pick);
			var showTip = pick.AddComponent<UIButtonMessage>();
			showTip.target = tip.gameObject;
			showTip.functionName = s.tip;
			var count = Build.Comp<RHUI_ItemCount>("Count", pick);
			count.itemType = s.item;
			count.countLabel = Build.Label("Owned" + s.pick, count.gameObject);
			// childrens holds only the count label's object.
			count.childrens = new[] { count.countLabel.gameObject };
		}
		Build.Button("Buy", shop, shop, "OnClick_Buy");

		var user = Build.Comp<RHUI_DrawUserLevel>("UserLevel", shop);
		user.levelLabel = Build.Label("Level", user.gameObject);
		user.expSlider = Build.Comp<UISlider>("Exp", user.gameObject);
		user.expLabel = Build.Label("ExpPercent", user.gameObject);
		// The coin ticket and level panels get placeholders for all their unset object fields; no
		// list counts are given.
		Build.Fill(Build.Comp<RHUI_DrawCoinTicket>("CoinTicket", shop));
		Build.Fill(Build.Comp<RHDrawLevel>("DrawLevel", shop));
		var stage = Build.Comp<RHUI_ChangeScene>("StageSelector", shop);
		stage.stageLabel = Build.Label("StageName", stage.gameObject);
		Build.Button("Next", stage.gameObject, stage.gameObject, "OnNextButton");
		Build.Button("Prev", stage.gameObject, stage.gameObject, "OnPreButton");
	}

	// The friend rank list in RHSMainManager.GetRankList's order: the top 5 rows and the player's row, marked.
	static void BuildRankList(GameObject root)
	{
		var list = Build.Comp<UIGrid>("RankList", root).gameObject;
		// The rank list is read from RHSMainManager.Instance once, when the lobby is built.
		var rank = RHSMainManager.Instance.GetRankList();
		for (int i = 0; i < rank.Count; i++)
		{
			// The first five entries are always drawn. After them, only an entry whose name equals
			// the fixed name the code compares against is drawn. Row names and rank numbers use
			// the 1-based position. Example: with eight entries and a match at the seventh, rows
			// Row1 to Row5 and Row7 are built, the last with rank 7.
			bool mine = rank[i].name == "플레이어";
			if (i >= 5 && !mine) continue;
			var row = Build.Fill(Build.Comp<RHRankingElemt>("Row" + (i + 1), list));
			row.DrawElement(i + 1, rank[i].level, rank[i].photoName, rank[i].name, rank[i].bestScore, "", "");
			// The matching row is marked even when it is one of the top five.
			if (mine) row.ItMyRank();
		}
		// LastResult is a separate RHResultUI under the UIManager, with placeholders for its unset
		// object fields.
		Build.Fill(Build.Comp<RHResultUI>("LastResult", root));
	}
}
