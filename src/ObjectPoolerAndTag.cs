/*
 * Start builds pooledAmount inactive copies of pooledObject, tags them with colour names in runs
 * of sqrt(pooledAmount), then shuffles the list. GetPooledObject returns the first inactive copy,
 * grows the pool if willGrow is set, and otherwise returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolerAndTag : MonoBehaviour {

	public static ObjectPoolerAndTag current;
	public GameObject pooledObject;
	public int pooledAmount = 64;
	public bool willGrow;
	public List<GameObject> pooledObjects;

	string[] plateTag = new string[7];

	void Awake () {

		current = this;
	}

	public void Start () {

		plateTag[0] = "purple";
		plateTag[1] = "blue";
		plateTag[2] = "green";
		plateTag[3] = "orange";
		plateTag[4] = "yellow";
		plateTag[5] = "red";
		plateTag[6] = "purple";

		int counter = 0;
		int counter2 = 0;

		pooledObjects = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i ++) {

			if (counter2 == Mathf.Sqrt(pooledAmount)) {

				counter++;
				counter2 = 1;

			} else {

				counter2++;
			}

			GameObject testObj = Instantiate(pooledObject);
			// With the default 64 there are eight runs of 8 with indices 0 to 7. Entries 0 and 6
			// are purple and 7 % 7 is 0, so purple gets 24 copies and each other colour 8.
			testObj.tag = plateTag[counter % plateTag.Length];
			testObj.SetActive(false);
			pooledObjects.Add(testObj);
		}

		shufflePooledPlates();
	}

	public void shufflePooledPlates () {

		for (int i = 0; i < pooledObjects.Count; i ++) {

			GameObject temp = pooledObjects[i];
			int randomIndex = Random.Range(i, pooledObjects.Count);
			pooledObjects[i] = pooledObjects[randomIndex];
			pooledObjects[randomIndex] = temp;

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
