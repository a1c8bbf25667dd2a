// A plain stand-in for the Unity engine, not the engine: the built-in components that the game's
// scripts use. Nothing is drawn or heard; each keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Animator : Behaviour
	{
		Dictionary<string, int> m_Integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value) { m_Integers[name] = value; }
		public int GetInteger(string name) { return m_Integers.TryGetValue(name, out int value) ? value : 0; }

		internal override Component Copy()
		{
			Animator copy = (Animator)base.Copy();
			copy.m_Integers = new Dictionary<string, int>(m_Integers);
			return copy;
		}
	}

	public sealed class Animation : Behaviour { }

	public sealed class Renderer : Behaviour { }

	public sealed class Camera : Behaviour
	{
		public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }
	}

	public sealed class Texture2D : Object
	{
		public Texture2D(string name) { this.name = name; }
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;

		// The inset placed at the transform's viewport position.
		public Rect GetScreenRect()
		{
			Vector3 at = transform.position;
			return new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
	}

	public sealed class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public sealed class Collision
	{
		public GameObject gameObject;
	}
}
