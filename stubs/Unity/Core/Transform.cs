// Stand-in for the Unity engine (Transform): local position/rotation/scale, world values through the parent chain; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Transform : Component, IEnumerable
	{
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		protected internal Transform() { }

		public Transform parent { get => m_Parent; set => SetParent(value, true); }
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, m_Parent)) return;
			Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
			GameObject go = m_GameObject;
			bool wasActive = go.activeInHierarchy;
			if (m_Parent != null) m_Parent.m_Children.Remove(this); else Engine.roots.Remove(go);
			m_Parent = p;
			if (p != null)
			{
				p.m_Children.Add(this);
				go.SetSceneRecursive(p.m_GameObject.m_SceneHandle);
				go.SetAssetRecursive(p.m_GameObject.m_IsAsset);
			}
			else
			{
				Engine.roots.Add(go);
				if (go.m_IsAsset) { go.SetAssetRecursive(false); go.SetSceneRecursive(SceneManagement.SceneManager.CreationSceneHandle); }
			}
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				m_LocalScale = Div(ws, ps);
			}
			bool nowActive = go.activeInHierarchy;
			if (wasActive != nowActive) { if (nowActive) Engine.ActivateTree(go); else Engine.DeactivateTree(go); }
		}
		public int childCount => m_Children.Count;
		public Transform GetChild(int index) => index >= 0 && index < m_Children.Count ? m_Children[index] : throw new UnityException("Transform child out of bounds");
		public Transform Find(string n)
		{
			Transform cur = this;
			foreach (string part in n.Split('/', StringSplitOptions.RemoveEmptyEntries))
				if ((cur = cur.m_Children.Find(c => !c.m_Destroyed && c.name == part)) == null) return null;
			return cur;
		}
		public int GetSiblingIndex() => m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this);
		public void SetSiblingIndex(int index)
		{
			if (m_Parent == null) return;
			m_Parent.m_Children.Remove(this);
			m_Parent.m_Children.Insert(Math.Max(0, Math.Min(index, m_Parent.m_Children.Count)), this);
		}
		/// <summary>
		/// The children are copied first, so a foreach does not see children added, removed or
		/// reordered during it; Unity's enumerator reads the live child list by index.
		/// </summary>
		public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

		public Vector3 localPosition { get => GetLocalPosition(); set => SetLocalPosition(value); }
		internal virtual Vector3 GetLocalPosition() => m_LocalPosition;
		internal virtual void SetLocalPosition(Vector3 v) => m_LocalPosition = v;
		public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
		public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
		public Vector3 localEulerAngles { get => m_LocalRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition);
			set => localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
			set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}
		/// <summary>
		/// Scales are multiplied component by component and rotation is ignored, so under a
		/// rotated, non-uniformly scaled parent this differs from Unity, which derives lossyScale
		/// from the world matrix.
		/// </summary>
		public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

		static float Div(float a, float b) => b == 0f ? 0f : a / b;
		static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z));

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
			return m_Parent == null ? v : m_Parent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
			return Div(Quaternion.Inverse(m_LocalRotation) * (v - localPosition), m_LocalScale);
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) => m_LocalRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
	}
}
