/*
 * Holds two inspector-assigned transforms, handChild and buttonChild, and a static ptr field.
 */
using UnityEngine;

public class ControlsContainerScript : MonoBehaviour {
	public static ControlsContainerScript ptr;
	public Transform handChild;
	public Transform buttonChild;

	void Awake(){
		
	}
}
