/*
 * Pools hand out copies of UnityPoolObject prefabs and take them back. Spawn reuses a free copy of
 * the same prefab or instantiates a new one, and Despawn hides the copy, resets its scale and
 * stacks it under its prefab. Each pool also lists the copies that are currently out.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The named pools of UnityPoolObject copies. Pools[name] gives the pool of that name, made on
/// first use.
/// </summary>
public static class PoolManager
{
	public static readonly PoolManager.PoolTable Pools = new PoolManager.PoolTable();

	public class PoolTable
	{
		private readonly Dictionary<string, PoolManager.Pool> pools = new Dictionary<string, PoolManager.Pool>();

		public PoolManager.Pool this[string name]
		{
			get
			{
				PoolManager.Pool pool;
				if (!this.pools.TryGetValue(name, out pool))
				{
					pool = new PoolManager.Pool(name);
					this.pools[name] = pool;
				}
				return pool;
			}
		}

		public void Clear()
		{
			this.pools.Clear();
		}
	}

	public class Pool
	{
		public readonly string name;

		private readonly List<Transform> spawned = new List<Transform>();

		/// <summary>
		/// Free copies are stacked per prefab, so spawning one prefab never returns a copy of
		/// another.
		/// </summary>
		private readonly Dictionary<UnityPoolObject, Stack<UnityPoolObject>> free = new Dictionary<UnityPoolObject, Stack<UnityPoolObject>>();

		public Pool(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// The transforms of the copies handed out and not yet back.
		/// </summary>
		public List<Transform> Spawned()
		{
			// Destroyed transforms compare equal to null in Unity, so they are dropped before the
			// list is returned.
			this.spawned.RemoveAll((Transform t) => t == null);
			return this.spawned;
		}

		public T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : UnityPoolObject
		{
			T obj = null;
			Stack<UnityPoolObject> stack;
			if (this.free.TryGetValue(prefab, out stack))
			{
				// Destroyed copies are popped and skipped until a live one turns up or the stack
				// runs out.
				while (stack.Count > 0 && obj == null)
				{
					obj = (T)stack.Pop();
				}
			}
			if (obj == null)
			{
				obj = Object.Instantiate<T>(prefab);
				// A new copy records its prefab, so Despawn files it under the same key.
				obj.prefab = prefab;
			}
			// poolName is set on every spawn, reused copies included.
			obj.poolName = this.name;
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.gameObject.SetActive(true);
			this.spawned.Add(obj.transform);
			// OnPush runs last, after the copy is placed, active and listed.
			obj.OnPush();
			return obj;
		}

		public void Despawn(UnityPoolObject obj)
		{
			this.spawned.Remove(obj.transform);
			obj.gameObject.SetActive(false);
			obj.ResetScale();
			// A copy with no prefab is filed under itself.
			UnityPoolObject key = obj.prefab ?? obj;
			Stack<UnityPoolObject> stack;
			if (!this.free.TryGetValue(key, out stack))
			{
				stack = new Stack<UnityPoolObject>();
				this.free[key] = stack;
			}
			// Despawning the same copy twice never stacks it twice.
			if (!stack.Contains(obj))
			{
				stack.Push(obj);
			}
		}
	}
}
