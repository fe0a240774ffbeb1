/*
 * Start builds a shuffled pool of inactive copies that share baseMaterial. Each copy gets a
 * texture offset and a colour tag from the same run index, so copies with one tag show one region
 * of the texture. GetPooledObject returns the first inactive copy, grows the pool if willGrow is
 * set, and otherwise returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolerAndMaterialTag : MonoBehaviour {
	
	public static ObjectPoolerAndMaterialTag current;
	public GameObject pooledObject;
	public int pooledAmount = 64;
	public bool willGrow;
	public List<GameObject> pooledObjects;
	public Material baseMaterial;

	Material[] matArr = new Material[7];
	Vector2[] vecArr = new Vector2[7];
	string[] plateTag = new string[7];

	void Awake () {

		current = this;
	}

	public void Start () {

		vecArr[0] = new Vector2(0.8f, 0.6f);
		vecArr[1] = new Vector2(0.1f, 0.6f);
		vecArr[2] = new Vector2(0.4f, 0.6f);
		vecArr[3] = new Vector2(0.8f, 0.1f);
		vecArr[4] = new Vector2(0.1f, 0.1f);
		vecArr[5] = new Vector2(0.4f, 0.1f);
		vecArr[6] = new Vector2(0.8f, 0.6f);

		plateTag[0] = "red";
		plateTag[1] = "blue";
		plateTag[2] = "green";
		plateTag[3] = "orange";
		plateTag[4] = "yellow";
		plateTag[5] = "purple";
		plateTag[6] = "red";

		int counter = 0;
		int counter2 = 0;

		pooledObjects = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i ++) {

			// Runs are sqrt(pooledAmount) long; 64 gives runs of 8, eight runs, the eighth taking
			// the first entry again.
			if (counter2 == Mathf.Sqrt(pooledAmount)) {

				counter++;
				counter2 = 1;

			} else {

				counter2++;
			}

			GameObject testObj = Instantiate(pooledObject);
			Renderer rend = testObj.GetComponent<Renderer>();
			rend.sharedMaterial = baseMaterial;
			// Reading rend.material after assigning sharedMaterial makes Unity create a
			// per-renderer instance, so this offset changes only this copy, not baseMaterial.
			rend.material.mainTextureOffset = vecArr[counter % vecArr.Length];

			testObj.tag = plateTag[counter % plateTag.Length];
			testObj.SetActive(false);
			pooledObjects.Add(testObj);
		}

		shufflePooledPlates();
	}

	public void shufflePooledPlates () {

		for (int i = 0; i < pooledObjects.Count; i ++) {

			GameObject temp = pooledObjects[i];
			// Shuffling after building spreads the tags through the list, so GetPooledObject's
			// first-inactive scan does not hand copies out in colour runs.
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
