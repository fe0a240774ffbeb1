/*
 * The first time this object is enabled, merges every mesh under it, including its own filter,
 * into one new mesh on this object.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class CombineMeshes : MonoBehaviour {
	bool meshesCombined = false;

	void OnEnable () {
		if (!meshesCombined) {
			MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
			CombineInstance[] combine = new CombineInstance[meshFilters.Length];
			for (int i = 0; i < meshFilters.Length; i++)
			{
				combine[i].mesh = meshFilters[i].sharedMesh;
				// Applying child-to-world and then world-to-this-local keeps each merged piece
				// where its child sat, relative to this object.
				combine[i].transform = transform.worldToLocalMatrix * meshFilters[i].transform.localToWorldMatrix;
			}
			transform.GetComponent<MeshFilter>().mesh = new Mesh();
			transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
			// Later enables skip the merge, which would otherwise fold the combined mesh into
			// itself again.
			meshesCombined = true;
		}
	}
}
