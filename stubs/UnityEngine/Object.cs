// A plain stand-in for the Unity engine, not the engine: objects, components and behaviours,
// written from the calls that the game's scripts make.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextID = 0;
		readonly int m_InstanceID = ++s_NextID;
		internal bool m_Destroyed;

		public virtual string name { get; set; }

		public int GetInstanceID() { return m_InstanceID; }

		// A destroyed object counts as null, as the engine's do.
		public static implicit operator bool(Object obj) { return (object)obj != null && !obj.m_Destroyed; }
		public static bool operator ==(Object a, Object b) { return ((bool)a || (bool)b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return m_InstanceID; }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { Engine.s_Destroys.Add(obj); }

		internal virtual void DestroyNow() { m_Destroyed = true; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and any other object throws
			// InvalidCastException. Unity also clones components and whole hierarchies, while this
			// copies just the root's components and none of its children.
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component component in source.m_Components)
			{
				if (!(component is Transform))
				{
					clone.Attach(component.Copy());
				}
			}
			return clone;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.s_All.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component component in go.m_Components)
				{
					if (type.IsInstanceOfType(component)) found.Add(component);
				}
			}
			return found.ToArray();
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		// Marks the object's root to survive Application.LoadLevel.
		public static void DontDestroyOnLoad(Object target)
		{
			Transform root = target is Component c ? c.transform : ((GameObject)target).transform;
			while (root.parent) root = root.parent;
			// The child's root is marked here, whereas Unity keeps only root objects and just
			// warns when given a child.
			root.gameObject.m_Kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> s_All = new List<GameObject>();
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Kept;
		bool m_ActiveSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			s_All.Add(this);
			Attach(new Transform());
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		internal bool activeInHierarchy { get { return m_ActiveSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			m_ActiveSelf = value;
			if (!wasActive && activeInHierarchy) Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		internal Component Attach(Component component)
		{
			component.m_GameObject = this;
			m_Components.Add(component);
			if (component is MonoBehaviour behaviour) Engine.Wake(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in m_Components)
			{
				if (component is T found && found) return found;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			// A name holding '/' is compared whole here, while Unity reads it as a path through
			// the hierarchy.
			foreach (GameObject go in s_All)
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component answers is silently dropped here; Unity, by default,
			// logs an error that it has no receiver.
			foreach (Component component in m_Components.ToArray())
			{
				if (component is MonoBehaviour behaviour) behaviour.Call(methodName, value);
			}
		}

		internal override void DestroyNow()
		{
			base.DestroyNow();
			s_All.Remove(this);
			foreach (Component component in m_Components) component.m_Destroyed = true;
			foreach (Transform child in transform.m_Children.ToArray()) child.gameObject.DestroyNow();
			if (transform.parent) transform.parent.m_Children.Remove(transform);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public GUITexture guiTexture { get { return m_GameObject.guiTexture; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }

		// Instantiate copies each field; the engine's own state starts afresh.
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }

		internal override void DestroyNow()
		{
			base.DestroyNow();
			m_GameObject.m_Components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awake, m_Started;

		public static void print(object message) { Console.WriteLine(message); }

		public void Invoke(string methodName, float time)
		{
			Engine.s_Invokes.Add((this, methodName, Time.time + time));
		}

		public void CancelInvoke(string methodName)
		{
			Engine.s_Invokes.RemoveAll(invoke => invoke.behaviour == this && invoke.method == methodName);
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.m_Awake = copy.m_Started = false;
			return copy;
		}

		// Messages are found by name, whatever their access.
		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, method.GetParameters().Length > 0 ? new object[] { value } : null);
		}
	}
}
