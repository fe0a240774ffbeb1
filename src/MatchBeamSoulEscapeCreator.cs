using UnityEngine;

/// <summary>
/// Works as a timer: alpha falls 0.025 per frame from 1, and around the 280th frame it enters [-7,
/// -6], so the object deactivates and parks at (100, 500, 100).
/// </summary>
public class MatchBeamSoulEscapeCreator : MonoBehaviour {
	Animator anim;
	GameObject instance;
	Renderer rend;
	Color rendColor;
	float alpha = 0.5f;
	bool objectValid;

	void OnEnable()
	{
		alpha = 1f;
		objectValid = true;
	}

	void Update () {
		if (alpha <= -6f && alpha >= -7f && objectValid)
		{
			gameObject.SetActive(false);
			transform.position = new Vector3(100f,  500f, 100f);
			objectValid = false;
		}
		else
		{
            if (objectValid)
            {
                alpha -= 0.025f;
            }
		}	
	}
}
