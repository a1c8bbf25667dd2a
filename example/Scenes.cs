// The host's part: builds each scene in code, with the fields that a scene file would set
// (private serialized ones through reflection). Art is a blank placeholder.
using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	public static void Load(string name)
	{
		// The builder is set before loading because LoadLevel first destroys every root object not
		// kept and then has Engine.Load call SceneBuilder, which would throw if it were still
		// null.
		Engine.SceneBuilder = Build;
		Application.LoadLevel(name);
	}

	static void Build(string name)
	{
		// Build runs while the engine holds back every Awake, so all the fields set below are in
		// place before any script wakes. GameplayManager.Awake, for one, reads TutorialText, which
		// is only set further down.
		new GameObject("GameManager").AddComponent<GameManager>();
		if (name == "Menu")
		{
			GameObject sound = new GameObject("SoundHandler");
			sound.AddComponent<AudioSource>();
			sound.AddComponent<SoundHandler>();
			new GameObject("GoatMenuHandler").AddComponent<GoatMenuHandler>();
			Head("GoatHead").AddComponent<GoatHeadAnimationHandler>();
		}
		else if (name == "Loading")
		{
			Head("LoadingHead").AddComponent<GoatHeadAnimationHandlerLoading>();
		}
		else if (name == "Game" || name == "Jungle_Theme")
		{
			Level();
		}
		else
		{
			Console.WriteLine("no scene named " + name);
		}
	}

	static GameObject Head(string name)
	{
		GameObject head = new GameObject(name);
		head.AddComponent<Animator>();
		head.AddComponent<Renderer>().enabled = false;
		return head;
	}

	static GameObject Child(string name, GameObject parent, float x, float y, float z)
	{
		GameObject child = new GameObject(name);
		// The parent is set before the local position, so x, y and z are offsets from the parent:
		// CamLookAt ends 2 above the goat. A null parent leaves the child at the root.
		child.transform.parent = parent ? parent.transform : null;
		child.transform.localPosition = new Vector3(x, y, z);
		return child;
	}

	static void Set(object target, string field, object value)
	{
		// GetField gives null for a misspelt name, or for a private field declared in a base
		// class, and SetValue then throws a NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	static GameObject Button(string name, GameObject parent, float x, float y)
	{
		GameObject button = Child(name, parent, x, y, 0);
		// An 80 by 40 inset centred on the viewport position: Btn_Ok at (0.5, 0.2) on the 800 by
		// 480 screen spans x 360 to 440 and y 76 to 116.
		button.AddComponent<GUITexture>().pixelInset = new Rect(-40, -20, 80, 40);
		return button;
	}

	static GameObject Scenery(string name, GameObject parent, eOBJECT_TYPE type, float x, float z, float angle)
	{
		GameObject piece = Child(name, parent, x, 0, z);
		// The piece is turned about the y axis before ObjectID is added, so ObjectID's Awake, run
		// when the scene wakes, records this place and angle.
		piece.transform.eulerAngles = new Vector3(0, angle, 0);
		piece.AddComponent<ObjectID>().mObjectType = type;
		return piece;
	}

	static void Level()
	{
		GameObject goat = new GameObject("Goat");
		goat.AddComponent<CharacterController>();
		goat.AddComponent<Animator>();
		goat.AddComponent<charmoving>();
		Child("CamLookAt", goat, 0, 2, 0);
		Child("Target2", goat, 4, 2, 0);
		Child("carAngle", goat, 0, 2, -2);
		GameObject camera = Child("Main Camera", null, 0, 5, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<SmooothCamera>();

		GameplayManager gameplay = new GameObject("GameplayManager").AddComponent<GameplayManager>();
		TaskHandler tasks = new GameObject("TaskHandler").AddComponent<TaskHandler>();
		GameObject page = new GameObject("TaskPage");
		GameObject ok = Button("Btn_Ok", page, 0.5f, 0.2f);
		ok.AddComponent<Animation>().enabled = false;
		GameObject pressOk = Child("PressOk", page, 0.5f, 0.3f, 0);
		pressOk.SetActive(false);
		GameObject ui = new GameObject("InGameUI");
		// The UI begins inactive, so the TaskInGamePage added to its panel below does not wake
		// until InGameUIEnable activates it.
		ui.SetActive(false);
		GameObject panel = Child("TaskPanel", ui, 0.27f, 0.99f, 0);
		GameObject arrow = Button("Btn_Arrow", panel, 0, 0);
		Texture2D[] arrows = { new Texture2D("arrow_down"), new Texture2D("arrow_up") };
		arrow.guiTexture.texture = arrows[0];

		GUIText[] texts = new GUIText[8];
		GUITexture[] covers = new GUITexture[8];
		for (int i = 0; i < 8; i++)
		{
			// Goals 0 to 3 sit on the page and 4 to 7 on the panel, 0.1 apart: Goal5 gets i % 4 +
			// 1 = 2, so it sits 0.2 below the panel, at y 0.79 in the world.
			GameObject goal = Child("Goal" + i, i < 4 ? page : panel, 0, -0.1f * (i % 4 + 1), 0);
			texts[i] = goal.AddComponent<GUIText>();
			covers[i] = goal.AddComponent<GUITexture>();
			covers[i].enabled = false;
		}
		gameplay.UIGUIText = texts;
		gameplay.TutorialText = Child("TutorialText", null, 0.5f, 0.5f, 0).AddComponent<GUIText>();
		Set(gameplay, "mg_InGameUI", ui);
		// Six messages, read by SetToAnimation with step 0 to 5; a larger step is out of range.
		Set(gameplay, "mTutorialMessages", new[] { "Read your goals", "Run", "Jump", "Knock things over", "Open your goals", "Go!" });

		tasks.mTime = new float[] { 60, 60, 90, 90, 120, 120, 120, 150, 150 };
		tasks.mFrist = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
		tasks.mSecond = new[] { 2, 3, 4, 5, 6, 7, 8, 9, 10 };
		tasks.mThird = new[] { 0, 1, 1, 2, 2, 3, 3, 4, 4 };
		tasks.mFourth = new[] { 3, 3, 3, 3, 5, 5, 5, 5, 5 };
		tasks.targetHideTexture = covers;

		TaskPage taskPage = page.AddComponent<TaskPage>();
		Set(taskPage, "g_Btn_ok", ok);
		Set(taskPage, "g_pressOk", pressOk);
		TaskInGamePage taskPanel = panel.AddComponent<TaskInGamePage>();
		taskPanel.g_Btn_Arrow = arrow;
		Set(taskPanel, "g_Arrow", arrows);

		ObjectsHandler handler = new GameObject("ObjectsHandler").AddComponent<ObjectsHandler>();
		GameObject prefabs = new GameObject("Prefabs");
		// Prefabs is kept inactive, so the three templates under it are skipped by Find and
		// FindObjectsOfType, and their ObjectID does not wake; only the three placed pieces below
		// are live.
		prefabs.SetActive(false);
		Set(handler, "mp_WoodenBox", Scenery("WoodenBox", prefabs, eOBJECT_TYPE.WOODENBOX, 0, 0, 0));
		Set(handler, "mp_Cabbage", Scenery("Cabbage", prefabs, eOBJECT_TYPE.CABBAGE, 0, 0, 0));
		Set(handler, "mp_Barrel", Scenery("Barrel", prefabs, eOBJECT_TYPE.BARREL, 0, 0, 0));
		Scenery("WoodenBox", null, eOBJECT_TYPE.WOODENBOX, 0, 8, 30);
		Scenery("Cabbage", null, eOBJECT_TYPE.CABBAGE, 3, 12, 0);
		Scenery("Barrel", null, eOBJECT_TYPE.BARREL, -3, 16, 90);
	}

	// Each active object: name, position, and the state of its parts.
	public static void Show()
	{
		// Only active objects are listed, in order of creation, and the positions printed are
		// world positions.
		foreach (Object found in Object.FindObjectsOfType(typeof(GameObject)))
		{
			GameObject go = (GameObject)found;
			string line = go.name + " " + go.transform.position;
			GUIText text = go.GetComponent<GUIText>();
			GUITexture texture = go.guiTexture;
			Animator animator = go.GetComponent<Animator>();
			AudioSource sound = go.GetComponent<AudioSource>();
			Renderer renderer = go.renderer;
			if (text) line += " text \"" + text.text + "\"";
			if (texture) line += " texture " + (texture.texture ? texture.texture.name + " " : "") + (texture.enabled ? "on" : "off");
			if (renderer) line += " renderer " + (renderer.enabled ? "on" : "off");
			// An integer that was never set reads 0 from Animator.GetInteger.
			if (animator) line += " IdelNo " + animator.GetInteger("IdelNo");
			if (sound) line += " sound " + (sound.isPlaying ? "playing" : "off");
			Console.WriteLine(line);
		}
	}
}
