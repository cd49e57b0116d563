using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool for spawned objects: Destroy deactivates an object and keeps it, and Spawn gives back a kept
/// object of the same prefab before it instantiates a new one.
/// </summary>
public class Spawner
{
	static Dictionary<GameObject, List<GameObject>> pool = new Dictionary<GameObject, List<GameObject>>();
	static Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		List<GameObject> kept;
		if (pool.TryGetValue(prefab, out kept)) {
			while (kept.Count > 0) {
				GameObject obj = kept[kept.Count - 1];
				kept.RemoveAt(kept.Count - 1);
				// Objects lost with a scene load are skipped.
				if (obj) {
					obj.transform.position = position;
					obj.transform.rotation = rotation;
					obj.SetActive(true);
					return obj;
				}
			}
		}
		GameObject clone = (GameObject)Object.Instantiate(prefab, position, rotation);
		prefabOf[clone] = prefab;
		return clone;
	}

	/// <summary>
	/// Only objects that Spawn made are kept for reuse; any other object is just deactivated.
	/// </summary>
	public static void Destroy(GameObject obj)
	{
		obj.SetActive(false);
		GameObject prefab;
		if (prefabOf.TryGetValue(obj, out prefab)) {
			if (!pool.ContainsKey(prefab))
				pool[prefab] = new List<GameObject>();
			if (!pool[prefab].Contains(obj))
				pool[prefab].Add(obj);
		}
	}
}
