// Stand-in for the Unity engine (the internal object registry and lifecycle: Awake/OnEnable/Start/Update..., Destroy, Instantiate, coroutines, Invoke): plain state.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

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
		internal static readonly List<AsyncOperation> watchedOperations = new List<AsyncOperation>();

		internal enum Phase { None, Start, FixedUpdate, Update, Coroutines, LateUpdate, EndOfFrame, Destroy, SceneLoad }
		internal static Phase phase;
		internal static bool inStep;

		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly ConcurrentDictionary<(Type, string), MethodInfo> s_Lifecycle = new ConcurrentDictionary<(Type, string), MethodInfo>();
		static readonly ConcurrentDictionary<(Type, string), MethodInfo[]> s_Messages = new ConcurrentDictionary<(Type, string), MethodInfo[]>();

		internal static MethodInfo FindLifecycle(Type type, string name) => s_Lifecycle.GetOrAdd((type, name), k =>
		{
			for (Type t = k.Item1; t != null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Inst))
					if (m.Name == k.Item2 && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition) return m;
			return null;
		});
		static MethodInfo[] MessageCandidates(Type type, string name) => s_Messages.GetOrAdd((type, name), k =>
		{
			var list = new List<MethodInfo>();
			for (Type t = k.Item1; t != null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Inst))
					if (m.Name == k.Item2 && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition
						&& !list.Any(o => o.GetParameters().Select(p => p.ParameterType).SequenceEqual(m.GetParameters().Select(p => p.ParameterType))))
						list.Add(m);
			return list.ToArray();
		});
		internal static MethodInfo FindMessage(Type type, string name, object value)
		{
			MethodInfo[] c = MessageCandidates(type, name);
			if (value != null) foreach (var m in c) { var ps = m.GetParameters(); if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value)) return m; }
			foreach (var m in c) if (m.GetParameters().Length == 0) return m;
			if (value == null) foreach (var m in c) return m;
			return null;
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, target as Object); return null; }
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
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type pt = m.GetParameters()[0].ParameterType;
				args = new[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			object r = Invoke(c, m, args);
			if (r is IEnumerator e && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy) StartCoroutine(mb, e, null);
			return true;
		}

		static readonly ConcurrentDictionary<Type, int> s_Order = new ConcurrentDictionary<Type, int>();
		internal static int ExecutionOrder(Type t) => s_Order.GetOrAdd(t, k => k.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0);
		internal static bool IsDisallowMultiple(Type t) => t.IsDefined(typeof(DisallowMultipleComponent), true);
		internal static IEnumerable<Type> RequiredComponents(Type t) =>
			t.GetCustomAttributes<RequireComponent>(true).SelectMany(r => new[] { r.m_Type0, r.m_Type1, r.m_Type2 }).Where(x => x != null);

		internal static bool IsEnabled(Component c) => !(c is Behaviour b) || b.m_Enabled;

		internal static void AwakeAndEnable(Component c)
		{
			if (!c.m_Awakened) { c.m_Awakened = true; Call(c, "Awake"); }
			if (c.m_Destroyed || c.m_GameObject == null || !c.m_GameObject.activeInHierarchy) return;
			if (IsEnabled(c) && !c.m_EnableCalled) { c.m_EnableCalled = true; Call(c, "OnEnable"); }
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
					foreach (GameObject g in tree)
						foreach (Component c in g.m_Components.ToArray())
							if (c.m_EnableCalled && !c.m_Destroyed) { c.m_EnableCalled = false; Call(c, "OnDisable"); }
					foreach (GameObject g in tree)
						foreach (Component c in g.m_Components.ToArray())
							if (c.m_Awakened && !c.m_Destroyed) { c.m_Awakened = false; Call(c, "OnDestroy"); }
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
					comp.m_GameObject?.m_Components.Remove(comp);
					break;
				case ScriptableObject so:
					Call(so, "OnDisable");
					Call(so, "OnDestroy");
					so.m_Destroyed = true;
					assets.Remove(so);
					break;
				default:
					o.m_Destroyed = true;
					break;
			}
		}
		static void FinishComponent(Component c)
		{
			if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); CancelInvoke(mb, null); }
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

		internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
		{
			if (type == null) yield break;
			if (type.IsAssignableFrom(typeof(GameObject)) && type != typeof(object))
				foreach (GameObject g in gameObjects.ToArray())
					if (!g.m_Destroyed && !g.m_IsAsset && (includeInactive || g.activeInHierarchy) && type.IsInstanceOfType(g)) yield return g;
			foreach (Component c in components.ToArray())
				if (!c.m_Destroyed && type.IsInstanceOfType(c) && c.m_GameObject != null && !c.m_GameObject.m_IsAsset && (includeInactive || c.m_GameObject.activeInHierarchy)) yield return c;
			foreach (Object a in assets.ToArray())
				if (!a.m_Destroyed && type.IsInstanceOfType(a)) yield return a;
		}

		internal static Object Instantiate(Object original, Transform parent, bool worldSpace, bool hasPose, Vector3 pos, Quaternion rot)
		{
			if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return CloneAsset(original);
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(src, map);
			copy.SetName(src.name + "(Clone)");
			foreach (var pair in map.ToArray())
				if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
			Transform ct = copy.transform, st = src.transform;
			if (hasPose)
			{
				Attach(ct, parent);
				ct.position = pos; ct.rotation = rot;
			}
			else if (parent == null)
			{
				Attach(ct, null);
				ct.position = st.position; ct.rotation = st.rotation;
			}
			else
			{
				Vector3 wp = st.position; Quaternion wr = st.rotation; Vector3 ws = st.lossyScale;
				Attach(ct, parent);
				if (worldSpace)
				{
					ct.position = wp; ct.rotation = wr;
					Vector3 ps = parent.lossyScale;
					ct.m_LocalScale = new Vector3(ps.x == 0 ? 0 : ws.x / ps.x, ps.y == 0 ? 0 : ws.y / ps.y, ps.z == 0 ? 0 : ws.z / ps.z);
				}
			}
			if (copy.activeInHierarchy) ActivateTree(copy);
			return original is GameObject ? copy : (Object)map[original];
		}
		static void Attach(Transform t, Transform parent)
		{
			GameObject go = t.m_GameObject;
			roots.Remove(go);
			t.m_Parent = parent;
			if (parent != null)
			{
				parent.m_Children.Add(t);
				go.SetSceneRecursive(parent.m_GameObject.m_SceneHandle);
				go.SetAssetRecursive(parent.m_GameObject.m_IsAsset);
			}
			else
			{
				roots.Add(go);
				go.SetSceneRecursive(SceneManagement.SceneManager.CreationSceneHandle);
			}
		}
		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			map[src] = g;
			g.m_ActiveSelf = src.m_ActiveSelf;
			g.layer = src.layer; g.tag = src.tag; g.isStatic = src.isStatic; g.hideFlags = src.hideFlags;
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
		static Object CloneAsset(Object original)
		{
			Object copy = (Object)s_MemberwiseClone(original);
			copy.m_InstanceID = Object.NewInstanceID();
			copy.m_PendingDestroy = false;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [original] = copy };
			foreach (FieldInfo f in CopyableFields(original.GetType())) f.SetValue(copy, CloneValue(f.GetValue(original), map, 0));
			copy.SetName(original.name + "(Clone)");
			if (copy is ScriptableObject) { assets.Add(copy); Call(copy, "Awake"); Call(copy, "OnEnable"); }
			return copy;
		}

		static readonly Func<object, object> s_MemberwiseClone = (Func<object, object>)typeof(object)
			.GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).CreateDelegate(typeof(Func<object, object>));
		static readonly HashSet<Type> s_CoreTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(GameObject), typeof(ScriptableObject) };
		static readonly ConcurrentDictionary<Type, FieldInfo[]> s_Fields = new ConcurrentDictionary<Type, FieldInfo[]>();
		internal static FieldInfo[] CopyableFields(Type type) => s_Fields.GetOrAdd(type, k =>
		{
			var list = new List<FieldInfo>();
			for (Type t = k; t != null && t != typeof(object); t = t.BaseType)
				if (!s_CoreTypes.Contains(t)) list.AddRange(t.GetFields(Inst).Where(f => !f.IsLiteral && !typeof(Delegate).IsAssignableFrom(f.FieldType)));
			return list.ToArray();
		});
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in CopyableFields(src.GetType())) f.SetValue(dst, CloneValue(f.GetValue(src), map, 0));
		}
		static readonly ConcurrentDictionary<Type, bool> s_PlainValue = new ConcurrentDictionary<Type, bool>();
		static bool IsPlainValue(Type t) => s_PlainValue.GetOrAdd(t, k => k.IsPrimitive || k.IsEnum || k == typeof(string) || k == typeof(decimal)
			|| (k.IsValueType && k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).All(f => IsPlainValue(f.FieldType))));
		static object CloneValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			Type t = v.GetType();
			if (v is string || v is Delegate || v is Type || IsPlainValue(t) || depth > 8) return v;
			if (v is Array a)
			{
				var na = (Array)a.Clone();
				if (!IsPlainValue(t.GetElementType())) for (int i = 0; i < na.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map, depth + 1), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var src = (IList)v;
				var nl = (IList)Activator.CreateInstance(t, src.Count);
				foreach (object e in src) nl.Add(CloneValue(e, map, depth + 1));
				return nl;
			}
			if (t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false))
			{
				if (t.Namespace != null && t.Namespace.StartsWith("System")) return v;
				if (!t.IsValueType && map.TryGetValue(v, out object done)) return done;
				object c = s_MemberwiseClone(v);
				if (!t.IsValueType) map[v] = c;
				foreach (FieldInfo f in AllFields(t)) if (!f.IsInitOnly || !t.IsValueType) f.SetValue(c, CloneValue(f.GetValue(v), map, depth + 1));
				return c;
			}
			return v;
		}
		static readonly ConcurrentDictionary<Type, FieldInfo[]> s_AllFields = new ConcurrentDictionary<Type, FieldInfo[]>();
		static FieldInfo[] AllFields(Type type) => s_AllFields.GetOrAdd(type, k =>
		{
			var list = new List<FieldInfo>();
			for (Type t = k; t != null && t != typeof(object); t = t.BaseType) list.AddRange(t.GetFields(Inst).Where(f => !f.IsLiteral));
			return list.ToArray();
		});

		static readonly ConcurrentDictionary<Type, FieldInfo[]> s_Serialized = new ConcurrentDictionary<Type, FieldInfo[]>();
		static FieldInfo[] SerializedFields(Type type) => s_Serialized.GetOrAdd(type, k =>
		{
			var list = new List<FieldInfo>();
			for (Type t = k; t != null && t != typeof(object); t = t.BaseType)
				if (!s_CoreTypes.Contains(t))
					foreach (FieldInfo f in t.GetFields(Inst))
						if (!f.IsLiteral && !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && NeedsDefault(f.FieldType))
							list.Add(f);
			return list.ToArray();
		});
		static bool IsCustomClass(Type t) => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && !typeof(Object).IsAssignableFrom(t)
			&& !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
			&& !(t.Namespace != null && t.Namespace.StartsWith("System")) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		static bool IsElement(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsValueType || IsCustomClass(t);
		static bool IsCustomStruct(Type t) => t.IsValueType && !t.IsPrimitive && !t.IsEnum && t.IsDefined(typeof(SerializableAttribute), false)
			&& !(t.Namespace != null && t.Namespace.StartsWith("System")) && SerializedFields(t).Length > 0;
		static bool NeedsDefault(Type t) => t == typeof(string) || IsCustomClass(t) || IsCustomStruct(t)
			|| (t.IsArray && t.GetArrayRank() == 1 && IsElement(t.GetElementType()))
			|| (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && IsElement(t.GetGenericArguments()[0]));
		internal static void InitSerializedFields(object obj, int depth = 0)
		{
			if (obj == null || depth > 7) return;
			foreach (FieldInfo f in SerializedFields(obj.GetType()))
			{
				object v = f.GetValue(obj);
				if (f.FieldType.IsValueType) { InitSerializedFields(v, depth + 1); f.SetValue(obj, v); continue; }
				if (v == null)
				{
					Type t = f.FieldType;
					if (t == typeof(string)) v = "";
					else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
					else if (depth < 7) v = Activator.CreateInstance(t, true);
					if (v == null) continue;
					f.SetValue(obj, v);
				}
				if (IsCustomClass(v.GetType())) InitSerializedFields(v, depth + 1);
			}
		}

		internal enum WaitKind { NextFrame, Seconds, FixedUpdate, EndOfFrame, Coroutine, Async }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!Object.IsAlive(owner) || owner.gameObject == null || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner?.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
			co.m_Stack.Push(routine);
			coroutines.Add(co);
			owner.m_Coroutines.Add(co);
			Advance(co);
			return co;
		}
		internal static void StopCoroutine(Coroutine co)
		{
			if (co.m_Done) return;
			co.m_Done = true;
			co.m_Owner?.m_Coroutines.Remove(co);
		}
		static void Finish(Coroutine co)
		{
			StopCoroutine(co);
			if (co.m_Waiters == null) return;
			var w = co.m_Waiters; co.m_Waiters = null;
			foreach (Coroutine c in w) if (!c.m_Done) Advance(c);
		}
		internal static void Advance(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e, co.m_Owner); Finish(co); return; }
				if (co.m_Done) return;
				if (!moved)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) { Finish(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
				if (!SetWait(co, y)) return;
			}
		}
		static bool SetWait(Coroutine co, object y)
		{
			int f = Time.frameCount;
			co.m_WaitFor = null;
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
				case AsyncOperation op:
					co.m_Kind = WaitKind.Async; co.m_WaitFor = op; return false;
				default:
					co.m_Kind = WaitKind.NextFrame; return false;
			}
		}
		static bool OwnerAlive(Coroutine co) => Object.IsAlive(co.m_Owner) && co.m_Owner.gameObject != null && co.m_Owner.gameObject.activeInHierarchy;
		internal static void TickCoroutines(WaitKind which)
		{
			int f = Time.frameCount;
			double now = Time.timeAsDouble + 1e-6;
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.m_Done) continue;
				if (!OwnerAlive(co)) { StopCoroutine(co); continue; }
				if (f < co.m_ResumeFrame) continue;
				bool due;
				switch (co.m_Kind)
				{
					case WaitKind.NextFrame: due = which == WaitKind.NextFrame; break;
					case WaitKind.Seconds: due = which == WaitKind.NextFrame && now >= co.m_ResumeAt; break;
					case WaitKind.Async: due = which == WaitKind.NextFrame && ((AsyncOperation)co.m_WaitFor).isDone; break;
					case WaitKind.EndOfFrame: due = which == WaitKind.EndOfFrame; break;
					case WaitKind.FixedUpdate: due = which == WaitKind.FixedUpdate; break;
					default: due = false; break;
				}
				if (due) Advance(co);
			}
		}

		internal sealed class InvokeTimer { public MonoBehaviour owner; public string name; public double at; public float repeat; public bool cancelled; }
		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat)
		{
			invokes.Add(new InvokeTimer { owner = owner, name = name, at = Time.timeAsDouble + Math.Max(0f, time), repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			foreach (InvokeTimer i in invokes) if (ReferenceEquals(i.owner, owner) && (name == null || i.name == name)) i.cancelled = true;
		}
		internal static void PollOperations()
		{
			foreach (AsyncOperation op in watchedOperations.ToArray()) if (op.isDone) watchedOperations.Remove(op);
		}
		internal static void TickInvokes()
		{
			double now = Time.timeAsDouble + 1e-6;
			foreach (InvokeTimer i in invokes.ToArray())
			{
				if (i.cancelled) continue;
				if (!Object.IsAlive(i.owner)) { i.cancelled = true; continue; }
				if (now < i.at) continue;
				if (i.repeat > 0f) { i.at += i.repeat; if (i.at < now) i.at = now - 1e-6 + i.repeat; }
				else i.cancelled = true;
				MethodInfo m = FindLifecycle(i.owner.GetType(), i.name);
				if (m == null) { Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called."); continue; }
				Invoke(i.owner, m, null);
			}
		}

		internal static Component[] Snapshot()
		{
			Component[] arr = components.Where(c => !c.m_Destroyed).ToArray();
			if (arr.Any(c => ExecutionOrder(c.GetType()) != 0)) arr = arr.OrderBy(c => ExecutionOrder(c.GetType())).ToArray();
			return arr;
		}
		static bool Runnable(Component c) => !c.m_Destroyed && c.m_EnableCalled && c.m_GameObject != null && !c.m_GameObject.m_Destroyed && c.m_GameObject.activeInHierarchy;
		internal static void RunStarts()
		{
			foreach (Component c in Snapshot())
			{
				if (c.m_Started || !c.m_Awakened || !Runnable(c)) continue;
				c.m_Started = true;
				object r = Call(c, "Start");
				if (r is IEnumerator e && c is MonoBehaviour mb && Runnable(mb)) StartCoroutine(mb, e, "Start");
			}
		}
		internal static void RunPhase(string method)
		{
			foreach (Component c in Snapshot())
				if (c.m_Started && Runnable(c) && FindLifecycle(c.GetType(), method) != null) Call(c, method);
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
			foreach (Object a in assets) a.m_Destroyed = true;
			gameObjects.Clear(); components.Clear(); assets.Clear(); roots.Clear();
			pendingDestroys.Clear(); coroutines.Clear(); invokes.Clear(); watchedOperations.Clear();
			phase = Phase.None; inStep = false;
		}
	}
}
