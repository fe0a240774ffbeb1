/*
 * Places an indicator dot at one of seven x positions, from -90 to 90 in steps of 30.
 */
using UnityEngine;

public class DotMoveScript : MonoBehaviour {

	public static DotMoveScript ptr;

	float[] arr = new float[] {-90f, -60f, -30f, 0f, 30f, 60f, 90f};

	Vector3 baseLoc = new Vector3 (-90f, -213, -90);

	void Awake(){
		ptr = this;
	}

	public void UpdateDotLocation(int index){
		transform.localPosition = new Vector3 (arr [index], baseLoc.y, baseLoc.z);
	}
}
