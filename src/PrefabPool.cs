using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Keeps one stack of inactive instances per prefab; stacks have no cap and never shrink.
/// </summary>
public class PrefabPool<T> where T : Component, IPoolablePrefab
{
	readonly Dictionary<T, int> prefabIds = new Dictionary<T, int>();
	readonly Dictionary<int, InternalPool> pools = new Dictionary<int, InternalPool>();
	
	int idPool;

	/// <summary>
	/// Creates a new instance out of pre-created object or just instantiates a new instance
	/// </summary>
	public T Instantiate(T prefab, Vector3 position, Quaternion rotation, Transform parent)
	{
		var instance = Instantiate(prefab, parent);
		// Set after fetching because a reused instance otherwise keeps its transform from before
		// release.
		instance.transform.SetPositionAndRotation(position, rotation);
		return instance;
	}

	/// <summary>
	/// Creates a new instance out of pre-created object or just instantiates a new instance
	/// </summary>
	public T Instantiate(T prefab, Transform parent)
	{
		var pool = GetPool(prefab);

		if (pool.Stack.Count > 0)
		{
			var poped = pool.Stack.Pop();
			// Reset runs before reactivation; PoolID is kept from when the instance was created.
			poped.ResetPoolInstance();
			poped.gameObject.SetActive(true);
			// Assigning parent this way keeps the world position.
			poped.transform.parent = parent;
			return poped;
		}

		var instance = UnityEngine.Object.Instantiate(prefab, parent);
		// Release reads this ID to find the stack, so only instances made by this pool may be
		// released.
		instance.PoolID = pool.ID;

		return instance;
	}

	/// <summary>
	/// Releases object, putting it into a local pool
	/// </summary>
	public void Release(T instance)
	{
		var id = instance.PoolID;
		var pool = pools[id];
		
		instance.gameObject.SetActive(false);
		// Releasing the same instance twice would hand it to two callers.
		pool.Stack.Push(instance);
	}

	InternalPool GetPool(T prefab)
	{
		var id = PrefabId(prefab);
		if (pools.TryGetValue(id, out var pool)) { return pool; }

		var newPool = new InternalPool(id);
		pools.Add(id, newPool);

		return newPool;
	}

	int PrefabId(T prefab)
	{
		// Keyed by prefab reference, so each distinct prefab gets its own ID and stack.
		if (prefabIds.TryGetValue(prefab, out int id))
		{
			return id;
		}

		var newId = idPool++;
		
		prefabIds.Add(prefab, newId);
		return newId;
	}

	/// <summary>
	/// Internal pool object
	/// </summary>
    class InternalPool
    {
		public int ID { get; private set; }
		public Stack<T> Stack { get; private set; }

		public InternalPool(int id)
		{
			this.ID = id;
			this.Stack = new Stack<T>();
		}
	}
}
