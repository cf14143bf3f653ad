// Stand-in for the Unity engine (GameObject): components, activation, tags, messages, Find; plain state, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed partial class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;
		internal int m_SceneHandle;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, Type.EmptyTypes) { }
		public GameObject(string name, params Type[] components)
		{
			base.SetName(name);
			m_SceneHandle = SceneManager.CreationSceneHandle;
			m_Transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(m_Transform);
			Engine.gameObjects.Add(this);
			Engine.roots.Add(this);
			foreach (Type t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}
		public Transform transform => m_Transform;
		public bool activeSelf => m_ActiveSelf;
		public bool activeInHierarchy => !m_IsAsset && ActiveChain;
		internal bool ActiveChain => m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.ActiveChain);
		/// <summary>
		/// Any int is stored here, whereas Unity logs an error and keeps the old layer for a value
		/// outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted here and null becomes Untagged, whereas Unity throws a
		/// UnityException when the tag is not defined in its tag list.
		/// </summary>
		public string tag { get => m_Tag; set => m_Tag = value ?? "Untagged"; }
		public bool CompareTag(string tag) => m_Tag == tag;

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
			Engine.components.Add(c);
		}

		internal void SetSceneRecursive(int handle)
		{
			m_SceneHandle = handle;
			foreach (Transform c in m_Transform.m_Children) c.m_GameObject.SetSceneRecursive(handle);
		}
		internal void SetAssetRecursive(bool asset)
		{
			m_IsAsset = asset;
			foreach (Transform c in m_Transform.m_Children) c.m_GameObject.SetAssetRecursive(asset);
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (was != now) { if (now) Engine.ActivateTree(this); else Engine.DeactivateTree(this); }
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform)) ReplaceTransform(new RectTransform());
				return m_Transform;
			}
			if (componentType.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(componentType) != null) return null;
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null && !r.m_Type0.IsAbstract) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(componentType, true);
			Engine.InitSerializedFields(c);
			Attach(c);
			if (activeInHierarchy) Engine.AwakeAndEnable(c);
			return c;
		}

		internal void ReplaceTransform(Transform rt)
		{
			Transform old = m_Transform;
			Vector3 lp = old.localPosition; Quaternion lr = old.m_LocalRotation; Vector3 ls = old.m_LocalScale;
			rt.m_GameObject = this;
			rt.m_Parent = old.m_Parent;
			if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
			rt.m_Children.AddRange(old.m_Children);
			foreach (Transform ch in rt.m_Children) ch.m_Parent = rt;
			old.m_Children.Clear();
			m_Components[m_Components.IndexOf(old)] = rt;
			Engine.components[Engine.components.IndexOf(old)] = rt;
			m_Transform = rt;
			rt.m_Awakened = old.m_Awakened; rt.m_EnableCalled = old.m_EnableCalled; rt.m_Started = old.m_Started;
			old.m_Destroyed = true;
			rt.localPosition = lp; rt.m_LocalRotation = lr; rt.m_LocalScale = ls;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && c is T t) return t;
			return default;
		}
		public Component GetComponent(Type type) => m_Components.FirstOrDefault(c => !c.m_Destroyed && type.IsInstanceOfType(c));
		public T[] GetComponents<T>() => m_Components.Where(c => !c.m_Destroyed).OfType<T>().ToArray();

		internal IEnumerable<Component> ChildComponents(bool includeInactive)
		{
			if (!includeInactive && !ActiveChain) yield break;
			foreach (Component c in m_Components.ToArray()) if (!c.m_Destroyed) yield return c;
			foreach (Transform ch in m_Transform.m_Children.ToArray())
				foreach (Component c in ch.m_GameObject.ChildComponents(includeInactive)) yield return c;
		}
		internal IEnumerable<Component> ParentComponents()
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
				if (t.m_GameObject.ActiveChain) foreach (Component c in t.m_GameObject.m_Components.ToArray()) if (!c.m_Destroyed) yield return c;
		}
		public T GetComponentInChildren<T>(bool includeInactive = false) => ChildComponents(includeInactive).OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => ChildComponents(includeInactive).OfType<T>().ToArray();
		public T GetComponentInParent<T>() => ParentComponents().OfType<T>().FirstOrDefault();
		public T[] GetComponentsInParent<T>() => ParentComponents().OfType<T>().ToArray();
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			foreach (Component c in m_Components.ToArray()) if (!c.m_Destroyed && Engine.SendTo(c, methodName, value)) any = true;
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
