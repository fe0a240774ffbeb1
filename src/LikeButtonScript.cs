/*
 * Only publishes the last awakened instance through ptr.
 */
using UnityEngine;

public class LikeButtonScript : MonoBehaviour {
	public static LikeButtonScript ptr;

	void Awake()
	{
		ptr = this;
	}
}
