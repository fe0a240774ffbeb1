/*
 * Fades the first child's per-renderer material from alpha 0.5 by 0.025 per frame. Once alpha is
 * at or below 0.1, it deactivates the object, parks it away and restores alpha 0.5 for the next
 * use.
 */
using UnityEngine;

public class FlashCubeCreator : MonoBehaviour
{
    Renderer rend;

    float alpha = 0.5f;
    private Color rendColor;
    private GameObject instance;

    private bool objectValid;
    void Start()
    {
        rend = gameObject.transform.GetChild(0).GetComponent<Renderer>();
        rend.enabled = true;
        rendColor = rend.material.color;
        objectValid = true;
    }

	void OnEnable ()
    {
        // Start runs only once, so re-enabling depends on this flag to resume fading.
        objectValid = true;
    }

    void Update()
    {
        if (rendColor.a >= 0f && rendColor.a <= 0.1f && objectValid)
        {
            gameObject.SetActive(false);
            this.transform.position = new Vector3(100, 500, 100);
            objectValid = false;
            alpha = 0.5f;


            rendColor.a = alpha;
            rend.material.color = rendColor;
        }
        else if (objectValid)
        {
            rendColor.a = alpha;
            rend.material.color = rendColor;
            alpha -= 0.025f;


        }
    }
}
