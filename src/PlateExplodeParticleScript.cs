/*
 * Colors and times a one-shot particle burst. Each time the object is enabled, it picks the
 * renderer's shared material from the plateColor string, and four seconds later it deactivates its
 * own object. plateColor has to be set before the object is activated, as
 * PlateExploder.CreateIcoSphere does, because OnEnable reads it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlateExplodeParticleScript : MonoBehaviour {
    private Vector3 explosionPos;
    private bool enableReset;

    public string plateColor;

    public Material redmat;
    public Material bluemat;
    public Material greenmat;
    public Material yellowmat;
    public Material purplemat;
    public Material darkpurplemat;
    public Material orangemat;

    //Behaviors

    void OnEnable() {
        explosionPos = transform.position;
        
        // Matching is exact and case-sensitive; a value outside the seven names leaves whatever
        // material the renderer last had.
        if (plateColor == "red") {
            gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = redmat;
        }
        else if (plateColor == "blue") {
            gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = bluemat;
        }
        else if (plateColor == "green") {
            gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = greenmat;
        }
        else if (plateColor == "yellow") {
            gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = yellowmat;
        }
        else if (plateColor == "purple") {
            gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = purplemat;
        }
        else if (plateColor == "darkpurple") {
            gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = darkpurplemat;
        }
        else if (plateColor == "orange") {
            gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = orangemat;
        }

        // The coroutine is started by name, so the string must match the method name exactly; each
        // enable starts a fresh four-second timer.
        StartCoroutine("DisableParticlSystem");
    }

    IEnumerator DisableParticlSystem()
    {
        yield return new WaitForSeconds(4f);
        gameObject.SetActive(false);
    }

}
