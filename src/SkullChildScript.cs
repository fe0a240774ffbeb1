using UnityEngine;

//The following script is attached to the skull. It is responsible for working its sound.

public class SkullChildScript : MonoBehaviour {

    public static SkullChildScript ptr;
    public AudioClip alarmSound;

    void Awake()
    {
        ptr = this;
    }

    /// <summary>
    /// Plays at the main camera's position at full volume, and only when audio is not disabled in
    /// GameController.
    /// </summary>
    public void PlayAlarmSound()
    {
        if (!GameController.gameCntrlScr.disableAudio)
        {
            AudioSource.PlayClipAtPoint(alarmSound, Camera.main.transform.position, 1.0f);
        }
        
    }

}
