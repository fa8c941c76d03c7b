using UnityEngine;

/// <summary>
/// Holds the game's sound clips and plays them on the AudioSource of its GameObject.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public AudioClip Click;
    public AudioClip popUpSound;
    public AudioClip Win;
    public AudioClip Lose;
    public AudioClip TaskSound;
    public AudioClip correct;
    public AudioClip wrong;

    void Awake()
    {
        instance = this;
    }

    public void PlaySound(AudioClip clip)
    {
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
    }
}
