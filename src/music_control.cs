using UnityEngine;

public class musiccontrol : MonoBehaviour
{
    public AudioSource musicSource;

    void Start()
    {
        if (musicSource != null)
        {
            // Lock the pitch at normal values (1f)
            musicSource.pitch = 1f;

            // Keep playing while the listener is paused, but follow the listener volume
            musicSource.ignoreListenerPause = true;
            // AudioListener.volume still scales this music even while the listener is paused.
            musicSource.ignoreListenerVolume = false;
        }
    }

    void Update()
    {
        // Prevent any sudden changes to pitch by re-setting it to normal each frame (just in case)
        if (musicSource != null && musicSource.pitch != 1f)
        {
            // A pitch change made elsewhere lasts at most one frame before it is reset.
            musicSource.pitch = 1f;
        }
    }
}
