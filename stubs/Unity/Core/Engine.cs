// Stand-in for the Unity engine (the internal object registry and lifecycle: Awake/OnEnable/Start/Update..., Destroy, Instantiate, coroutines, Invoke): plain state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static partial class Engine
	{
		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> assets = new List<Object>(); // ScriptableObjects
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal struct PendingDestroy { public Object obj; public double at; }
		internal static readonly List<PendingDestroy> pendingDestroys = new List<PendingDestroy>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeTimer> invokes = new List<InvokeTimer>();

		internal enum Phase { None, Start, FixedUpdate, EndOfFrame, SceneLoad }
		internal static Phase phase;
		internal static bool inStep;

		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<(Type, string), MethodInfo> s_Lifecycle = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindLifecycle(Type type, string name)
		{
			if (s_Lifecycle.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != typeof(object) && found == null; t = t.BaseType) found = t.GetMethod(name, Inst, null, Type.EmptyTypes, null);
			return s_Lifecycle[(type, name)] = found;
		}
		internal static MethodInfo FindMessage(Type type, string name, object value)
		{
			var c = new List<MethodInfo>();
			for (Type t = type; t != typeof(object); t = t.BaseType)
				c.AddRange(t.GetMethods(Inst).Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
			return c.FirstOrDefault(m => value != null && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
				?? c.FirstOrDefault(m => m.GetParameters().Length == 0) ?? (value == null ? c.FirstOrDefault() : null);
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
		}
		internal static object Call(object target, string name)
		{
			MethodInfo m = FindLifecycle(target.GetType(), name);
			return m == null ? null : Invoke(target, m, null);
		}
		internal static bool SendTo(Component c, string name, object value)
		{
			MethodInfo m = FindMessage(c.GetType(), name, value);
			if (m == null) return false;
			Type pt = m.GetParameters().FirstOrDefault()?.ParameterType;
			object r = Invoke(c, m, pt == null ? null : new[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) });
			if (r is IEnumerator e && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy) StartCoroutine(mb, e);
			return true;
		}

		internal static void AwakeAndEnable(Component c)
		{
			if (!c.m_Awakened) { c.m_Awakened = true; Call(c, "Awake"); }
			if (c.m_Destroyed || !c.m_GameObject.activeInHierarchy) return;
			if ((!(c is Behaviour b) || b.m_Enabled) && !c.m_EnableCalled) { c.m_EnableCalled = true; Call(c, "OnEnable"); }
		}
		internal static void ActivateTree(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!go.activeInHierarchy) return;
				if (!c.m_Destroyed && ReferenceEquals(c.m_GameObject, go)) AwakeAndEnable(c);
			}
			foreach (Transform ch in go.transform.m_Children.ToArray())
				if (go.activeInHierarchy && ch.m_GameObject.m_ActiveSelf && !ch.m_Destroyed) ActivateTree(ch.m_GameObject);
		}
		internal static void DeactivateTree(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_EnableCalled) { c.m_EnableCalled = false; Call(c, "OnDisable"); }
				if (c is MonoBehaviour mb) mb.StopAllCoroutines();
			}
			foreach (Transform ch in go.transform.m_Children.ToArray())
				if (ch.m_GameObject.m_ActiveSelf) DeactivateTree(ch.m_GameObject);
		}

		static void Subtree(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform ch in go.transform.m_Children) Subtree(ch.m_GameObject, into);
		}
		internal static void DestroyNow(Object o)
		{
			if (!Object.IsAlive(o)) return;
			switch (o)
			{
				case GameObject go:
					var tree = new List<GameObject>();
					Subtree(go, tree);
					Component[] all = tree.SelectMany(g => g.m_Components).ToArray();
					foreach (Component c in all) if (c.m_EnableCalled && !c.m_Destroyed) { c.m_EnableCalled = false; Call(c, "OnDisable"); }
					foreach (Component c in all) if (c.m_Awakened && !c.m_Destroyed) { c.m_Awakened = false; Call(c, "OnDestroy"); }
					foreach (GameObject g in tree)
					{
						foreach (Component c in g.m_Components.ToArray()) FinishComponent(c);
						g.m_Destroyed = true;
					}
					Transform t = go.transform;
					if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t); else roots.Remove(go);
					break;
				case Component comp:
					if (comp.m_EnableCalled) { comp.m_EnableCalled = false; Call(comp, "OnDisable"); }
					if (comp.m_Awakened) { comp.m_Awakened = false; Call(comp, "OnDestroy"); }
					FinishComponent(comp);
					comp.m_GameObject.m_Components.Remove(comp);
					break;
				default:
					if (o is ScriptableObject) { Call(o, "OnDisable"); Call(o, "OnDestroy"); assets.Remove(o); }
					o.m_Destroyed = true;
					break;
			}
		}
		static void FinishComponent(Component c)
		{
			if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); CancelInvoke(mb); }
			c.m_Destroyed = true;
		}
		internal static void ProcessDestroys()
		{
			double now = Time.timeAsDouble + 1e-6;
			var due = pendingDestroys.Where(p => p.at <= now).ToList();
			pendingDestroys.RemoveAll(p => p.at <= now);
			foreach (var p in due) DestroyNow(p.obj);
		}
		internal static void Compact()
		{
			gameObjects.RemoveAll(g => g.m_Destroyed);
			components.RemoveAll(c => c.m_Destroyed);
			coroutines.RemoveAll(c => c.m_Done);
			invokes.RemoveAll(i => i.cancelled);
		}

		/// <summary>
		/// Only components are searched, so a GameObject type finds nothing here, unlike Unity,
		/// where FindObjectsOfType(typeof(GameObject)) returns the active game objects.
		/// </summary>
		internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive) => components.Where(c => !c.m_Destroyed && type.IsInstanceOfType(c)
			&& !c.m_GameObject.m_IsAsset && (includeInactive || c.m_GameObject.activeInHierarchy)).ToArray();

		internal static Object Instantiate(Object original, Transform parent, bool hasPose, Vector3 pos, Quaternion rot)
		{
			if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(src, map);
			copy.SetName(src.name + "(Clone)");
			// Every instance field of each copied component is carried over, including private
			// ones without SerializeField but excluding delegate-typed fields and fields declared
			// on the engine base types. Unity's Instantiate copies only serialized fields and
			// leaves the rest as the new component's constructor set them.
			foreach (var pair in map.ToArray())
				if (pair.Key is Component sc && !(sc is Transform))
					foreach (FieldInfo f in Fields(sc.GetType())) f.SetValue(pair.Value, CloneValue(f.GetValue(sc), map, 0));
			Transform ct = copy.transform, st = src.transform;
			if (parent != null) ct.SetParent(parent, false);
			if (hasPose) { ct.position = pos; ct.rotation = rot; }
			else if (parent == null) { ct.position = st.position; ct.rotation = st.rotation; }
			if (copy.activeInHierarchy) ActivateTree(copy);
			return original is GameObject ? copy : (Object)map[original];
		}
		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			map[src] = g;
			g.m_ActiveSelf = src.m_ActiveSelf;
			g.layer = src.layer; g.tag = src.tag; g.hideFlags = src.hideFlags;
			Transform st = src.transform, t = g.transform;
			map[st] = t;
			if (st is RectTransform srt) ((RectTransform)t).CopyRectFrom(srt); else t.m_LocalPosition = st.m_LocalPosition;
			t.m_LocalRotation = st.m_LocalRotation; t.m_LocalScale = st.m_LocalScale;
			foreach (Component c in src.m_Components)
			{
				if (c.m_Destroyed || c is Transform) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
				nc.hideFlags = c.hideFlags;
				g.Attach(nc);
				map[c] = nc;
			}
			foreach (Transform ch in st.m_Children)
			{
				if (ch.m_Destroyed) continue;
				GameObject cg = CloneTree(ch.m_GameObject, map);
				roots.Remove(cg);
				cg.transform.m_Parent = t;
				t.m_Children.Add(cg.transform);
			}
			return g;
		}

		static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly HashSet<Type> s_CoreTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(GameObject), typeof(ScriptableObject) };
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != typeof(object); t = t.BaseType)
				if (!s_CoreTypes.Contains(t))
					foreach (FieldInfo f in t.GetFields(Inst)) if (!f.IsLiteral && !typeof(Delegate).IsAssignableFrom(f.FieldType)) yield return f;
		}
		static bool IsSystem(Type t) => t.Namespace != null && t.Namespace.StartsWith("System");
		static object CloneValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			// A delegate whose target lies inside the copied hierarchy, such as a runtime
			// UnityEvent listener, is rebound to the copy. Unity does not serialize runtime
			// listeners, so its clones start with none.
			if (v is Delegate d && d.Target is Object dt && map.TryGetValue(dt, out object dm)) return Delegate.CreateDelegate(d.GetType(), dm, d.Method);
			if (v == null || v is string || v is Delegate || v is Type || depth > 8) return v;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum) return v;
			if (v is Array a)
			{
				var na = (Array)a.Clone();
				for (int i = 0; i < na.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map, depth + 1), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) nl.Add(CloneValue(e, map, depth + 1));
				return nl;
			}
			// Instances of a class without [Serializable], and of System types other than arrays
			// and List, end up shared by reference between original and clone. Unity does not copy
			// such fields at all, so its clone keeps whatever its own constructor set.
			if (IsSystem(t) || !t.IsValueType && !t.IsDefined(typeof(SerializableAttribute), false)) return v;
			if (!t.IsValueType && map.TryGetValue(v, out object done)) return done;
			object c = s_MemberwiseClone.Invoke(v, null);
			if (!t.IsValueType) map[v] = c;
			foreach (FieldInfo f in Fields(t)) if (!f.IsInitOnly || !t.IsValueType) f.SetValue(c, CloneValue(f.GetValue(v), map, depth + 1));
			return c;
		}

		static FieldInfo[] SerializedFields(Type type) => Fields(type).Where(f => !f.IsInitOnly && !f.IsNotSerialized
			&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && NeedsDefault(f.FieldType)).ToArray();
		static bool IsCustomClass(Type t) => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && !typeof(Object).IsAssignableFrom(t)
			&& t.IsDefined(typeof(SerializableAttribute), false) && !IsSystem(t) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		static bool IsElement(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsCustomClass(t);
		static bool NeedsDefault(Type t) => t == typeof(string) || IsCustomClass(t)
			|| (t.IsValueType && !t.IsPrimitive && !t.IsEnum && t.IsDefined(typeof(SerializableAttribute), false) && !IsSystem(t) && SerializedFields(t).Length > 0)
			|| (t.IsArray && t.GetArrayRank() == 1 && IsElement(t.GetElementType()))
			|| (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && IsElement(t.GetGenericArguments()[0]));
		internal static void InitSerializedFields(object obj, int depth = 0)
		{
			if (obj == null || depth > 7) return;
			foreach (FieldInfo f in SerializedFields(obj.GetType()))
			{
				object v = f.GetValue(obj);
				Type t = f.FieldType;
				if (t.IsValueType) { InitSerializedFields(v, depth + 1); f.SetValue(obj, v); continue; }
				if (v == null) v = t == typeof(string) ? "" : t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : depth < 7 ? Activator.CreateInstance(t, true) : null;
				if (v == null) continue;
				f.SetValue(obj, v);
				if (IsCustomClass(v.GetType())) InitSerializedFields(v, depth + 1);
			}
		}

		internal enum WaitKind { NextFrame, Seconds, FixedUpdate, EndOfFrame, Coroutine }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!Object.IsAlive(owner) || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner?.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_Owner = owner, m_Routine = routine };
			co.m_Stack.Push(routine);
			coroutines.Add(co);
			owner.m_Coroutines.Add(co);
			Advance(co);
			return co;
		}
		internal static void StopCoroutine(Coroutine co)
		{
			co.m_Done = true;
			co.m_Owner.m_Coroutines.Remove(co);
		}
		static void Finish(Coroutine co)
		{
			StopCoroutine(co);
			var w = co.m_Waiters; co.m_Waiters = null;
			if (w != null) foreach (Coroutine c in w) if (!c.m_Done) Advance(c);
		}
		internal static void Advance(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Finish(co); return; }
				if (co.m_Done) return;
				if (!moved)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) { Finish(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is AsyncOperation op) y = new WaitUntil(() => op.isDone);
				if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
				if (!SetWait(co, y)) return;
			}
		}
		static bool SetWait(Coroutine co, object y)
		{
			int f = Time.frameCount;
			co.m_ResumeFrame = f + 1;
			switch (y)
			{
				case WaitForSeconds w:
					co.m_Kind = WaitKind.Seconds; co.m_ResumeAt = Time.timeAsDouble + w.m_Seconds; return false;
				case WaitForEndOfFrame _:
					co.m_Kind = WaitKind.EndOfFrame; co.m_ResumeFrame = inStep && phase < Phase.EndOfFrame ? f : f + 1; return false;
				case WaitForFixedUpdate _:
					co.m_Kind = WaitKind.FixedUpdate; co.m_ResumeFrame = inStep && phase < Phase.FixedUpdate ? f : f + 1; return false;
				case Coroutine c:
					if (c.m_Done) return true;
					co.m_Kind = WaitKind.Coroutine;
					(c.m_Waiters ??= new List<Coroutine>()).Add(co);
					return false;
				default:
					co.m_Kind = WaitKind.NextFrame; return false;
			}
		}
		internal static void TickCoroutines(WaitKind which)
		{
			double now = Time.timeAsDouble + 1e-6;
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.m_Done) continue;
				if (!Object.IsAlive(co.m_Owner) || !co.m_Owner.gameObject.activeInHierarchy) { StopCoroutine(co); continue; }
				if (Time.frameCount >= co.m_ResumeFrame && (co.m_Kind == WaitKind.Seconds ? which == WaitKind.NextFrame && now >= co.m_ResumeAt : co.m_Kind == which)) Advance(co);
			}
		}

		internal sealed class InvokeTimer { public MonoBehaviour owner; public string name; public double at; public bool cancelled; }
		internal static void AddInvoke(MonoBehaviour owner, string name, float time) => invokes.Add(new InvokeTimer { owner = owner, name = name, at = Time.timeAsDouble + Math.Max(0f, time) });
		internal static void CancelInvoke(MonoBehaviour owner)
		{
			foreach (InvokeTimer i in invokes) if (ReferenceEquals(i.owner, owner)) i.cancelled = true;
		}
		internal static void TickInvokes()
		{
			double now = Time.timeAsDouble + 1e-6;
			foreach (InvokeTimer i in invokes.ToArray())
			{
				if (i.cancelled || now < i.at) continue;
				i.cancelled = true;
				MethodInfo m = FindLifecycle(i.owner.GetType(), i.name);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
				else Invoke(i.owner, m, null);
			}
		}

		static bool Runnable(Component c) => !c.m_Destroyed && c.m_EnableCalled && !c.m_GameObject.m_Destroyed && c.m_GameObject.activeInHierarchy;
		internal static void RunStarts()
		{
			foreach (Component c in components.ToArray())
			{
				if (c.m_Started || !c.m_Awakened || !Runnable(c)) continue;
				c.m_Started = true;
				if (Call(c, "Start") is IEnumerator e && c is MonoBehaviour mb && Runnable(mb)) StartCoroutine(mb, e);
			}
		}
		internal static void RunPhase(string method)
		{
			foreach (Component c in components.ToArray()) if (c.m_Started && Runnable(c)) Call(c, method);
		}

		internal static void DestroyAll()
		{
			for (int pass = 0; pass < 5 && (roots.Count > 0 || assets.Count > 0); pass++)
			{
				foreach (GameObject g in roots.ToArray()) DestroyNow(g);
				foreach (Object a in assets.ToArray()) DestroyNow(a);
			}
			foreach (GameObject g in gameObjects) g.m_Destroyed = true;
			foreach (Component c in components) { c.m_Destroyed = true; if (c is MonoBehaviour mb) mb.m_Coroutines.Clear(); }
			gameObjects.Clear(); components.Clear(); assets.Clear(); roots.Clear();
			pendingDestroys.Clear(); coroutines.Clear(); invokes.Clear();
			phase = Phase.None; inStep = false;
		}
	}
}
