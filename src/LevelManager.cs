using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Estado del nivel en curso. THIS e Instance apuntan al LevelManager de la escena.
/// </summary>
public class LevelManager : MonoBehaviour {
    public static LevelManager THIS;
    public static LevelManager Instance;

    public GameState gameStatus;

    // Boosts que se pueden ganar viendo un vídeo; cada uno tiene su imagen en MenuRewardedVideoResult/Image
    public List<BoostType> rewardsByWatchingVideo = new List<BoostType> { BoostType.ExtraTime, BoostType.Stripes,
        BoostType.Bomb, BoostType.Colorful_bomb, BoostType.Hand, BoostType.Packages };

    public delegate void GiftReceived(BoostType boostType);
    public static event GiftReceived OnGiftReceived;

    void Awake()
    {
        THIS = this;
        Instance = this;
    }
}
