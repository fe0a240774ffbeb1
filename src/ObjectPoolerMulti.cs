/*
 * Start creates 64 inactive copies of each of the six coloured plate prefabs, 384 in all, tags
 * each with its colour, and shuffles them. Each GetPooledObject call reshuffles the whole list
 * before returning the first inactive plate, so the pick is random among free plates. It never
 * grows and returns null when none is free.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolerMulti : MonoBehaviour {
	
	public static ObjectPoolerMulti current;
	public GameObject redPlate;
	public GameObject bluePlate;
	public GameObject greenPlate;
	public GameObject yellowPlate;
	public GameObject orangePlate;
	public GameObject purplePlate;

	public List<GameObject> pooledObjects;
	public int pooledAmount = 384;


	void Awake () {

		current = this;
	}

	void Start () {

		pooledObjects = new List<GameObject>();

		for (int i = 0; i < 64; i ++) {

			GameObject redObj = Instantiate(redPlate);
			redObj.SetActive(false);
			redObj.tag = "red";
			pooledObjects.Add(redObj);

			GameObject blueObj = Instantiate(bluePlate);
			blueObj.SetActive(false);
			blueObj.tag = "blue";
			pooledObjects.Add(blueObj);

			GameObject greenObj = Instantiate(greenPlate);
			greenObj.SetActive(false);
			greenObj.tag = "green";
			pooledObjects.Add(greenObj);

			GameObject yellowObj = Instantiate(yellowPlate);
			yellowObj.SetActive(false);
			yellowObj.tag = "yellow";
			pooledObjects.Add(yellowObj);

			GameObject orangeObj = Instantiate(orangePlate);
			orangeObj.SetActive(false);
			orangeObj.tag = "orange";
			pooledObjects.Add(orangeObj);

			GameObject purpleObj = Instantiate(purplePlate);
			purpleObj.SetActive(false);
			purpleObj.tag = "purple";
			pooledObjects.Add(purpleObj);

		}

		reshufflePlatesList(pooledObjects);


	}

	void reshufflePlatesList (List<GameObject> objects) {

		for (int i = 0; i < objects.Count; i ++) {

			// Random.Range with int bounds excludes the maximum, so each slot swaps with itself or
			// a later one. This is a Fisher–Yates shuffle, where every order is equally likely.
			int randomIndex = Random.Range(i, objects.Count);
			GameObject plateObj = objects[i];
			objects[i] = objects[randomIndex];
			objects[randomIndex] = plateObj;

		}
	}


	
	public GameObject GetPooledObject () {

		reshufflePlatesList(pooledObjects);

		for (int i = 0; i < pooledObjects.Count; i ++) {

			if (!pooledObjects[i].activeInHierarchy) {
				
				return pooledObjects[i];

			}
		}

		return null;
	}
	


}
