// Scenes CI_LOGO, intro and Title_RE, the data saver prefab and the font holder prefabs.
using UnityEngine;

public static partial class Game
{
	static void BuildCiLogo()
	{
		// sceneName on the first scene's RHAsyncLoad names the scene that follows it, SCENE.INTRO.
		Build.Comp<RHAsyncLoad>("CI_LOGO").sceneName = SCENE.INTRO;
		Build.Comp<RHRatioAdjust>("RatioAdjust");
		Build.Comp<RH_TEST>("PrefsTest");
	}

	static void BuildIntro()
	{
		Build.Comp<RHIntro_Temp>("intro");
		var logo = Build.Obj("intro_logo");
		logo.AddComponent<MeshRenderer>();
		Build.Comp<RHLamdaTest>("LogoBlink").obj = logo;
	}

	static void BuildTitle()
	{
		Camera();
		var title = Build.Comp<TitleGUI>("TitleGUI");
		title.touchBlockTime = 0.5f;
		Build.Obj("title_sq");
		// Each touch prompt gets one 0.3-second clip, which Anim makes its default clip, and a
		// MeshRenderer.
		Build.Anim(Build.Obj("button_touch1"), Build.Clip("Button_touch_A", 0.3f)).gameObject.AddComponent<MeshRenderer>();
		Build.Anim(Build.Obj("button_touch2"), Build.Clip("Button_touch_B", 0.3f)).gameObject.AddComponent<MeshRenderer>();
		var outro = Build.Obj("outro");
		outro.AddComponent<MeshRenderer>().enabled = false;
		outro.AddComponent<RHAU_LoadLevel>();
		var outroA = Build.Clip("title_outro", 2f);
		var outroB = Build.Clip("title_outro2", 2f);
		// Each outro clip ends with an OnLoadLevelMessage event that carries SCENE.LOBBY at the
		// clip's full length. The receiver on this object is RHAU_LoadLevel. playAutomatically is
		// off, so neither clip plays until it is started.
		foreach (var clip in new[] { outroA, outroB })
			clip.AddEvent(new AnimationEvent { time = clip.length, functionName = "OnLoadLevelMessage", stringParameter = SCENE.LOBBY });
		Build.Anim(outro, outroA, outroB).playAutomatically = false;
		Build.Obj("leftButton").AddComponent<BoxCollider>().transform.position = new Vector3(-200, 0, 0);
		Build.Obj("rightButton").AddComponent<BoxCollider>().transform.position = new Vector3(200, 0, 0);
		// The saver is passed as a prefab built by DataSaver through UnityPlayer.Asset, not as an
		// object created here.
		Build.Comp<QuameZa_DataSaverLoader>("DataSaverLoader").dataSaverPrefeb = UnityPlayer.Asset(DataSaver);
	}

	// The object tagged "DataSaver" that keeps progress on pause, focus loss and quit, and checks achievements.
	public static GameObject DataSaver()
	{
		// The saver is created as a root object with the "DataSaver" tag, so it can be found by
		// that tag.
		var saver = Build.Obj("DataSaver", null, "DataSaver");
		saver.AddComponent<RHDataSaver>();
		saver.AddComponent<QuameZa_DataSaver>();
		saver.AddComponent<RHGameSave>();
		saver.AddComponent<GameCenter.RHGameCenterAchievement>();
		return saver;
	}

	static GameObject Camera()
	{
		var cam = Build.Obj("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		return cam;
	}

	static void RegisterPrefabs()
	{
		// Registers one font holder prefab for each of the three language suffixes. Each time a
		// prefab is built, it makes a new holder whose font list holds one placeholder font
		// object.
		foreach (string lang in new[] { "Kr", "En", "Jp" })
		{
			string name = "FontHolder_" + lang;
			// name and lang are declared inside the loop, so each registered lambda builds its own
			// language's holder.
			UnityPlayer.RegisterPrefab("Prefebs/GameCore/FontHolders/" + name, () =>
			{
				var holder = Build.Comp<RHUI_FontHolder>(name);
				holder.fontList = new System.Collections.Generic.List<Object> { Build.Obj("Font_" + lang) };
				return holder.gameObject;
			});
		}
		// The character and manager prefabs are registered from the database after the font
		// holders.
		RegisterGamePrefabs();
	}
}
