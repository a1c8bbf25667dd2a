/*
 * Base class for scene tests. It provides static helpers that reset state and load a scene, step
 * frames, find objects by name, and click a GUI texture's centre or press Escape, each input
 * followed by one frame.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected static void Load(string scene, params (string key, int value)[] prefs)
	{
		// GameManager outlives scene loads, so it is destroyed, and the frame lets Unity's
		// deferred Destroy finish before loading.
		if (GameManager.Instance) Object.Destroy(GameManager.Instance.gameObject);
		Engine.Frame();
		PlayerPrefs.DeleteAll();
		GlobalVariables.g_bIsMoveBack = false;
		// Prefs are set after the wipe and before loading, so the new scene reads them on startup.
		foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
		Scenes.Load(scene);
		Engine.Frame();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static void Click(string button)
	{
		Rect rect = Find(button).guiTexture.GetScreenRect();
		// A rect with x 100 and width 40 is clicked at x 120, its centre.
		Input.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
		Engine.Frame();
	}

	protected static void Key()
	{
		Input.Press(KeyCode.Escape);
		Engine.Frame();
	}
}
