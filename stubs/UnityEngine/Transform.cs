// A plain stand-in for the Unity engine, not the engine: a transform whose children move with it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		internal readonly List<Transform> m_Children = new List<Transform>();
		Transform m_Parent;
		Quaternion m_LocalRotation = Quaternion.identity;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// Parent scale is ignored here, while in Unity a scaled parent also scales the child's
			// offset into world space.
			get { return m_Parent ? m_Parent.position + m_Parent.rotation * localPosition : localPosition; }
			set { localPosition = m_Parent ? m_Parent.rotation.Inverse() * (value - m_Parent.position) : value; }
		}

		internal Quaternion rotation
		{
			get { return m_Parent ? m_Parent.rotation * m_LocalRotation : m_LocalRotation; }
			set { m_LocalRotation = m_Parent ? m_Parent.rotation.Inverse() * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Keeps the world position and rotation, as the engine does.
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (m_Parent) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value) value.m_Children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler(pitch * Quaternion.Degrees, MathF.Atan2(d.x, d.z) * Quaternion.Degrees, 0);
		}
	}
}
