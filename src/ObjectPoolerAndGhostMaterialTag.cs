/*
 * Start builds inactive copies of pooledObject, giving runs of copies the same shared material and
 * a tag from the same index, then shuffles the list. GetPooledObject returns the first inactive
 * copy, grows the pool if willGrow is set, and otherwise returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolerAndGhostMaterialTag : MonoBehaviour {
	
	public static ObjectPoolerAndGhostMaterialTag current;
	public GameObject pooledObject;
	public int pooledAmount;
	public bool willGrow;

	public List<GameObject> pooledObjects;
	public List<Material> materials;
	int matCount;
	int incCount;
	List<string> plateTag = new List<string>();

	void Awake () {

		current = this;
	}

	void Start () {

		int counter = 0;

		pooledObjects = new List<GameObject>();

		// Integer division happens before the float conversion, so Ceil gets a whole number. With
		// 65 copies and 4 materials the divider is 16, not 17.
		float dev = pooledAmount/materials.Count;
		int divider = (int)Mathf.Ceil(dev);

		// This is the run limit once the last material is reached. incCount never rises again, so
		// every remaining copy uses that material. With 64 copies and 4 materials it is 64 - 63 =
		// 1.
		int condensor = pooledAmount - (divider*materials.Count - 1);

		plateTag.Add("yellow");
		plateTag.Add("yellow");
		plateTag.Add("yellow");
		plateTag.Add("yellow");

		for (int i = 0; i < pooledAmount; i ++) {

			if (incCount < materials.Count - 1) {

				if (counter < divider) {

					counter++;

				} else {

					incCount++;
					counter = 0;
				}

			} else {

				if (counter < condensor) {

					counter++;

				} else {

					counter = 0;
				}
			}

			GameObject testObj = Instantiate(pooledObject);
			Renderer rend = testObj.GetComponent<Renderer>();
			rend.sharedMaterial = materials[incCount];

			testObj.tag = plateTag[incCount];

			testObj.SetActive(false);
			pooledObjects.Add(testObj);
		}

		shufflePooledPlates();
	}

	public void shufflePooledPlates () {

		for (int i = 0; i < pooledObjects.Count; i ++) {

			GameObject temp = pooledObjects[i];
			// Random.Range with int bounds excludes the maximum, so each slot swaps with itself or
			// a later slot.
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
