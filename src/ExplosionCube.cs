/*
 * A cube built from pieces. On enable it colors the pieces from plateColor, Explode throws them
 * apart with an impulse, and about three seconds later they are reassembled at a fixed parking
 * point. OnEnable records the explosion centre and caches the rigidbodies and transforms that
 * Explode and ResetResidue use. After Explode sets enableReset, Update keeps scheduling
 * ResetResidue, which deactivates the object, lays the pieces out from a shuffled offset table and
 * cancels the remaining pending calls.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ExplosionCube : MonoBehaviour {

	public float radius = 5.0F;
	public float power = 10.0F;
    Vector3 explosionPos;
    Rigidbody[] bodies;
    Transform[] children;

    bool enableReset;

    public string plateColor;

    public Material redmat;
    public Material bluemat;
    public Material greenmat;
    public Material yellowmat;
    public Material purplemat;
    public Material orangemat;


    /// <summary>
    /// Captured here, so Explode pushes from where the cube stood when enabled, not where it is
    /// now.
    /// </summary>
    void OnEnable()
    {
        explosionPos = transform.position;
        
        bodies = GetComponentsInChildren<Rigidbody>();
        children = GetComponentsInChildren<Transform>();

        // Colors must match these lowercase strings exactly; any other value leaves each
        // renderer's material unchanged.
        foreach (Transform child in children)
        {
            if (plateColor == "red")
            {
                child.gameObject.GetComponent<Renderer>().sharedMaterial = redmat;
            }
            else if (plateColor == "blue")
            {
                child.gameObject.GetComponent<Renderer>().sharedMaterial = bluemat;
            }
            else if (plateColor == "green")
            {
                child.gameObject.GetComponent<Renderer>().sharedMaterial = greenmat;
            }
            else if (plateColor == "yellow")
            {
                child.gameObject.GetComponent<Renderer>().sharedMaterial = yellowmat;
            }
            else if (plateColor == "purple")
            {
                child.gameObject.GetComponent<Renderer>().sharedMaterial = purplemat;
            }
            else if (plateColor == "orange")
            {
                child.gameObject.GetComponent<Renderer>().sharedMaterial = orangemat;
            }
            
        }
        
    }

	public void Explode () {

        foreach (Rigidbody body in bodies)
        {
            if (body != null)
            {
                body.AddExplosionForce(power, explosionPos, radius, 2.0F, ForceMode.Impulse);
            }
        }

        enableReset = true;
    }

    public void Disappear()
    {
        transform.Translate(new Vector3(0, -0.05f, 0));
    }

    void reshuffleList(Vector3[] vecs)
    {
        // In-place Fisher-Yates shuffle: slot i swaps with a random slot from i to the last, since
        // the integer Random.Range excludes its maximum.
        for (int i = 0; i < vecs.Length; i++)
        {
            var tmp = vecs[i];
            var r = Random.Range(i, vecs.Length);
            vecs[i] = vecs[r];
            vecs[r] = tmp;
        }
    }

    public void ResetResidue()
    {
        DisableAll();

        int count = 0;
        this.transform.position = new Vector3(100, 0.35f, 100);

        Vector3[] myArr = {new Vector3(0.842f, -0.250f,-0.200f), new Vector3(0.816f, -0.250f, 0.812f),new Vector3(0.879f, -0.250f,-0.780f),new Vector3(-0.742f,-0.250f, -1.000f), new Vector3(-1.011f, -0.250f,0.441f),new Vector3(-0.467f,-0.250f, 0.948f), new Vector3(-1.000f, -0.250f,-0.267f), new Vector3(0.282f,-0.250f, -0.968f),
                          new Vector3(0.000f, 0.910f, -0.510f), new Vector3(-0.354f, 0.881f, 0f),new Vector3(-0.215f, 0.543f, 0.789f), new Vector3(-0.789f, 0.600f, 0.230f),new Vector3(-0.531f, 0.600f, -0.736f), new Vector3(0.456f, 0.334f, -0.725f),new Vector3(0.745f, 0.600f, 0.631f), new Vector3(0.186f, 0.901f, 0.123f)};
        // Shuffled once, so each piece gets its own offset.
        reshuffleList(myArr);

        // GetComponentsInChildren lists this object's own transform first, so count 0 (the root)
        // is skipped; pieces 1 to 15 take offsets and offset slot 0 goes unused.
        foreach (Transform child in children)
        {
            if (count != 0)
            {
                if (count < 16)
                {
                    child.transform.position = transform.position;
                    child.transform.position = new Vector3(transform.position.x + myArr[count].x, transform.position.y + myArr[count].y, transform.position.z + myArr[count].z);

                }
            }
            count++;
        }

        enableReset = false;
        // Cancels the invokes Update queued on each frame between Explode and this call.
        this.CancelInvoke("ResetResidue");
    }

    public void DisableAll()
    {
        this.gameObject.SetActive(false);
        enableReset = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (enableReset)
        {
            // Queues one more invoke on every frame while the flag holds; the first to fire clears
            // the flag and cancels the rest.
            Invoke("ResetResidue", 3f);
        }
    }
}
