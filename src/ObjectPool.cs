using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out inactive copies of one prefab, and makes a new copy when none is free.
/// </summary>
public class ObjectPool : MonoBehaviour {

	public GameObject prefab;
	List<GameObject> pool = new List<GameObject>();

	public GameObject GetObject() {
		pool.RemoveAll(pooled => !pooled);
		for (int i = 0; i < pool.Count; i++) {
			if(!pool[i].activeSelf) {
				return pool[i];
			}
		}
		GameObject newObj = Instantiate(prefab, transform.position, Quaternion.identity);
		newObj.SetActive(false);
		newObj.transform.SetParent(transform);
		pool.Add(newObj);
		return newObj;
	}
}
