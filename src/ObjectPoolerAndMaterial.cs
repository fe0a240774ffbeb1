/*
 * Start creates pooledAmount inactive copies of pooledObject. Each copy's first child gets a
 * colour material and the copy gets the matching colour tag, changing after each run of
 * sqrt(pooledAmount) copies. GetPooledObjectList returns all copies that are currently inactive.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolerAndMaterial : MonoBehaviour {

	public static ObjectPoolerAndMaterial current;
	public GameObject pooledObject;
	public int pooledAmount = 36;
	public bool willGrow;
	public List<GameObject> pooledObjects;
	public Material redmat;
	public Material bluemat;
	public Material greenmat;
	public Material orangemat;
	public Material yellowmat;
	public Material purplemat;

	Material[] matArr = new Material[7];
	string[] plateTag = new string[7];
	/// <summary>
	/// GetPooledObjectList clears and refills this one list, so the list handed to a caller changes
	/// on the next call.
	/// </summary>
	List<GameObject> activeObjects = new List<GameObject>();

	void Awake () {

		current = this;
	}

	public void Start () {

		matArr[0] = redmat;
		matArr[1] = bluemat;
		matArr[2] = greenmat;
		matArr[3] = orangemat;
		matArr[4] = yellowmat;
		matArr[5] = purplemat;
		matArr[6] = redmat;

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

			// Sqrt returns a float, so runs end only when pooledAmount is a perfect square. 36
			// gives six runs of 6 with indices 0 to 5. For a non-square amount every copy keeps
			// index 0.
			if (counter2 == Mathf.Sqrt(pooledAmount)) {

				counter++;
				counter2 = 1;

			} else {

				counter2++;
			}

			GameObject testObj = Instantiate(pooledObject);
			Renderer cubeMesh = testObj.transform.GetChild(0).gameObject.GetComponent<Renderer>();
			cubeMesh.sharedMaterial = matArr[counter];

			testObj.tag = plateTag[counter];
			testObj.SetActive(false);
			pooledObjects.Add(testObj);
		}
	}

	public List<GameObject> GetPooledObjectList () {

		activeObjects.Clear();

		for (int i = 0; i < pooledObjects.Count; i ++) {

			if (!pooledObjects[i].activeInHierarchy) {

				activeObjects.Add(pooledObjects[i]);

			}
		}

		return activeObjects;
			
	}



}
