using UnityEngine;

/// <summary>
/// Sonidos del juego; su objeto lleva el AudioSource que los reproduce.
/// </summary>
public class SoundBase : MonoBehaviour {
    public static SoundBase Instance;
    public AudioClip click;

    void Awake()
    {
        Instance = this;
    }
}
