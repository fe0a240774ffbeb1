/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameplayManager : MonoBehaviour {

	

}
