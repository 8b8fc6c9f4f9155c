using UnityEngine;

/// <summary>
/// Plays a single clip and respects the global mute.
/// </summary>
public class SoundPlayer : MonoBehaviour
{
    public AudioClip clip;
    public AudioSource player;

    // Start is called before the first frame update
    void Start()
    {
        player = GetComponent<AudioSource>();
        // Adds an AudioSource if the object does not have one.
        if (!player) {
            player = gameObject.AddComponent<AudioSource>();
        }

        player.clip = clip;
        player.playOnAwake = false;
    }

    public void PlaySound() {
        if(!MainScript.muted)
            player.Play();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
