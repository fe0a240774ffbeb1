/*
 * Start makes pooledAmount inactive copies of pooledObject. GetPooledObject returns the first copy
 * that is inactive in the hierarchy, so callers must activate it to mark it taken. With none free,
 * it adds a new copy if willGrow is set, otherwise it returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler : MonoBehaviour {
	
	public static ObjectPooler current;
	public GameObject pooledObject;
	public int pooledAmount = 64;
	public bool willGrow;

	public List<GameObject> pooledObjects;


	void Awake () {

		current = this;
	}

	public void Start () {

		pooledObjects = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i ++) {

			GameObject testObj = Instantiate(pooledObject);
			testObj.SetActive(false);
			pooledObjects.Add(testObj);
		}
	}
	
	public GameObject GetPooledObject () {

		for (int i = 0; i < pooledObjects.Count; i ++) {

			if (!pooledObjects[i].activeInHierarchy) {
				
				return pooledObjects[i];

			}
		}

		if (willGrow) {

			GameObject testObj = Instantiate(pooledObject);
			pooledObjects.Add(testObj);
			return testObj;

		}

		return null;
	}



}
