// A small replacement for iTween, not iTween itself: written from its one caller, TaskInGamePage.
// MoveTo waits "delay" seconds, moves the object to "position" over "time" seconds along the
// ease-out-back curve, frame by frame, then sends "oncomplete" to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBack }

	Hashtable m_Args;
	Vector3 m_From;
	float m_Elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().m_Args = args;
	}

	float Number(string key, float fallback)
	{
		return m_Args.ContainsKey(key) ? Convert.ToSingle(m_Args[key]) : fallback;
	}

	void Start()
	{
		m_From = transform.position;
	}

	void Update()
	{
		float delay = Number("delay", 0);
		float duration = Number("time", 1);
		m_Elapsed += Time.deltaTime;
		if (m_Elapsed < delay)
		{
			return;
		}
		float t = Math.Min((m_Elapsed - delay) / duration, 1);
		// Ease out back: overshoots the end a little, then settles on it.
		float s = 1.70158f, u = t - 1;
		transform.position = m_From + ((Vector3)m_Args["position"] - m_From) * (u * u * ((s + 1) * u + s) + 1);
		if (t >= 1)
		{
			Destroy(this);
			GameObject target = m_Args["oncompletetarget"] as GameObject ?? gameObject;
			if (m_Args.ContainsKey("oncomplete")) target.SendMessage((string)m_Args["oncomplete"]);
		}
	}
}
