using UnityEngine;

/// <summary>
/// Datos del jugador: vidas, gemas y boosts, guardados en PlayerPrefs.
/// </summary>
public class InitScript : MonoBehaviour {
    public static InitScript Instance;
    public static bool sound = false;
    public static bool music = false;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Current lives, as stored.
    /// </summary>
    public int Lifes
    {
        get { return PlayerPrefs.GetInt("Lifes"); }
    }

    public void AddLife(int count)
    {
        PlayerPrefs.SetInt("Lifes", Lifes + count);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Takes price gems and adds count boosts of that type.
    /// </summary>
    public void BuyBoost(BoostType boostType, int price, int count)
    {
        PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - price);
        PlayerPrefs.SetInt("" + boostType, PlayerPrefs.GetInt("" + boostType) + count);
        PlayerPrefs.Save();
    }
}
