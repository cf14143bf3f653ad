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
		int m_Layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, Type.EmptyTypes) { }
		public GameObject(string name, params Type[] components)
		{
			base.SetName(name);
			m_SceneHandle = SceneManager.CreationSceneHandle;
			bool rect = components != null && components.Any(t => t == typeof(RectTransform));
			m_Transform = rect ? new RectTransform() : new Transform();
			Attach(m_Transform);
			Engine.gameObjects.Add(this);
			Engine.roots.Add(this);
			if (components != null)
				foreach (Type t in components)
					if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}
		public Transform transform => m_Transform;
		public bool activeSelf => m_ActiveSelf;
		public bool activeInHierarchy => !m_IsAsset && ActiveChain;
		internal bool ActiveChain => m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.ActiveChain);
		public int layer { get => m_Layer; set => m_Layer = value; }
		public string tag { get => m_Tag; set => m_Tag = value ?? "Untagged"; }
		public bool isStatic { get; set; }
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
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType.IsInterface)
			{
				Debug.LogError("AddComponent asking for invalid type " + componentType);
				return null;
			}
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform)) ReplaceTransform(new RectTransform());
				return componentType.IsInstanceOfType(m_Transform) ? m_Transform : null;
			}
			if (Engine.IsDisallowMultiple(componentType) && GetComponent(componentType) != null)
			{
				Debug.LogWarning("The component " + componentType.Name + " can't be added because " + name + " already contains the same component.");
				return null;
			}
			foreach (Type req in Engine.RequiredComponents(componentType))
				if (GetComponent(req) == null && !req.IsAbstract) AddComponent(req);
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
			int i = Engine.components.IndexOf(old);
			if (i >= 0) Engine.components[i] = rt; else Engine.components.Add(rt);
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
		public Component GetComponent(Type type)
		{
			if (type == null) return null;
			foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() => m_Components.Where(c => !c.m_Destroyed).OfType<T>().ToArray();

		internal IEnumerable<Component> ChildComponents(bool includeInactive)
		{
			if (!includeInactive && !ActiveChain) yield break;
			foreach (Component c in m_Components.ToArray()) if (!c.m_Destroyed) yield return c;
			foreach (Transform ch in m_Transform.m_Children.ToArray())
				foreach (Component c in ch.m_GameObject.ChildComponents(includeInactive)) yield return c;
		}
		internal IEnumerable<Component> ParentComponents(bool includeInactive)
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!includeInactive && !t.m_GameObject.ActiveChain) continue;
				foreach (Component c in t.m_GameObject.m_Components.ToArray()) if (!c.m_Destroyed) yield return c;
			}
		}
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) => ChildComponents(includeInactive).OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => ChildComponents(includeInactive).OfType<T>().ToArray();
		public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
		public T GetComponentInParent<T>(bool includeInactive) => ParentComponents(includeInactive).OfType<T>().FirstOrDefault();
		public T[] GetComponentsInParent<T>() => GetComponentsInParent<T>(false);
		public T[] GetComponentsInParent<T>(bool includeInactive) => ParentComponents(includeInactive).OfType<T>().ToArray();
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			foreach (Component c in m_Components.ToArray()) if (!c.m_Destroyed && Engine.SendTo(c, methodName, value)) any = true;
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
