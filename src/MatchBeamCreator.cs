using UnityEngine;

/// <summary>
/// Fades its first child's material from alpha 0.5 by 0.025 per frame, then deactivates and parks
/// at (100, 500, 100) with alpha reset for reuse.
/// </summary>
public class MatchBeamCreator : MonoBehaviour {
	Animator anim;
	GameObject instance;
	Renderer rend;
	Color rendColor;
	float alpha = 0.5f;
	bool objectValid;
	// Use this for initialization
	void Start () {
		objectValid = true;
	}


	void OnEnable()
	{
		rend = gameObject.transform.GetChild(0).GetComponent<Renderer>();
		rend.enabled = true;
		rendColor = rend.material.color;
		objectValid = true;
		
	}

	// Update is called once per frame
	void Update () {
		// rendColor.a lags alpha by one frame; from 0.5 it reaches about 0.1 after sixteen steps,
		// which ends the fade.
		if (rendColor.a <= 0.1f && rendColor.a >= 0f && objectValid)
		{
			gameObject.SetActive(false);
			transform.position = new Vector3(100f,  500f, 100f);
			objectValid = false;
			alpha = 0.5f;
			rendColor.a = alpha;
			rend.material.color = rendColor;
		}
		else
		{
			if (objectValid)
            {    
                rendColor.a = alpha;
                rend.material.color = rendColor;
                alpha -= 0.025f;
            }
		}	
	}
}
