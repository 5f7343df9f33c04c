using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

/// <summary>
/// Control de analytics.
/// Inicializar las estrellas y los intentos de cada nivel
/// </summary>
public class AnalyticsManager : MonoBehaviour {
	// Variables
	public const int TOTAL_LEVELS = 100;
	public const string KEY_VIDEOS_COMPLETADOS = "total_videos_completed";
	public static int[] estrellasNiveles;
	public static int[] intentosNiveles;

    /// <summary>
    /// Metodo interno de Unity
    /// </summary>
    void Awake()
    {
		// Inicializar los vectores de estrellas y de intentos
		estrellasNiveles = new int[TOTAL_LEVELS + 1];
		// Both arrays have TOTAL_LEVELS + 1 slots, so a level number up to TOTAL_LEVELS can be
		// used directly as an index without subtracting one.
		intentosNiveles = new int[TOTAL_LEVELS + 1];

		// Establece el valor de las estrellas y los intentos de cada nivel
		RefrescarProgreso ();

		// En caso de que no exista el valor del total de anuncios completados, lo inicializamos
		if (!PlayerPrefs.HasKey(KEY_VIDEOS_COMPLETADOS))
		{
			// Creating the key on first run means later reads of the completed-ad count always
			// find a stored value, starting at 0.
			PlayerPrefs.SetInt(KEY_VIDEOS_COMPLETADOS, 0);
		}

		// Guardamos los cambios
		PlayerPrefs.Save();
    }

    
	static AnalyticsManager yo;
	
	void Start(){
		yo = this;
	}

    public static bool partidaFarmeo;
    void Update() 
    {
	}

	public static IMapProgressManager _mapProgressManager = new PlayerPrefsMapProgressManager();

	/***
	 * Refrescar el progreso de las estrellas y los intentos del jugador.
	 */
	public static void RefrescarProgreso ()
	{
		for (int nivel = 1; nivel <= TOTAL_LEVELS; nivel++)
			estrellasNiveles[nivel] = _mapProgressManager.LoadLevelStarsCount(nivel);
	}

    /***
     * Método para enviar un evento si el jugador empieza el nivel indicado por parámetro
     */

    public static void empiezaJuego(int nivel)
    {
		RefrescarProgreso();
        // This static flag is set only here and reused by pierdeJuego and ganaJuego. Call this
        // first for the same level, or those events report the previous level's mode. A level with
        // at least one star counts as "farm".
        partidaFarmeo = _mapProgressManager.LoadLevelStarsCount(nivel) > 0;

		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, partidaFarmeo ? "farm" : "try", nivel.ToString());
    }

    /***
     * Método para enviar un evento si el jugador pierde el nivel indicado por parámetro
     */

    public static void pierdeJuego(int nivel,int score)
    {
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, partidaFarmeo ? "farm" : "try", nivel.ToString(), score);
    }

    /***
     * Método para enviar un evento si el jugador gana el nivel indicado por parámetro
     */

    public static void ganaJuego(int nivel,int score)
    {
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, partidaFarmeo ? "farm" : "try", nivel.ToString(), score);
    }
    /***
     * Método para enviar un evento si el jugador gana o gasta gemas
     */

    public static void hardcoin(bool ganaGemas, int cantidad, string tipo, string nombre)
    {
		GameAnalyticsSDK.GameAnalytics.NewResourceEvent(ganaGemas ? GameAnalyticsSDK.GAResourceFlowType.Source : GameAnalyticsSDK.GAResourceFlowType.Sink, "hardcoin", cantidad, tipo, nombre);
    }


    /***
     * Método para enviar un evento de anuncio
     */

	public static void anuncio(string tipo="null", string accion="null"){
		// Both flags start false. With an unknown type the action is never checked and both error
		// messages are logged. The default "null" strings match no case.
		bool aceptado_tipo = false;
		bool aceptado_accion = false;

		// Comprueba que el tipo es valido
		switch (tipo)
		{
			case "Fake":
				aceptado_tipo = true;
			break;
			case "Img_Interstitial":
				aceptado_tipo = true;
			break;
			case "Video_Interstitial":
				aceptado_tipo = true;
			break;
			case "Video_Reward":
				aceptado_tipo = true;
			break;
		}

		// Si el tipo es valido, comprueba que la accion es valida
		if (aceptado_tipo)
		{
			switch (accion)
			{
				case "Request":
					aceptado_accion = true;
				break;
				case "NoFill":
					aceptado_accion = true;
				break;
				case "Complete":
					aceptado_accion = true;

					// Incrementa el total de anuncios completados
					int total_videos_completados = PlayerPrefs.GetInt(KEY_VIDEOS_COMPLETADOS) + 1;
					PlayerPrefs.SetInt(KEY_VIDEOS_COMPLETADOS, total_videos_completados);

					// Guardamos los cambios
					PlayerPrefs.Save();
				break;
				case "Error":
					aceptado_accion = true;
				break;
				case "Interrupted":
					aceptado_accion = true;
				break;
			}
		}else{
			Debug.Log("Analytic error: El tipo "+ tipo +" no es valido");
		}

		// Enviamos el total de anuncios que se han completado
        if (aceptado_accion)
        {
			// The id looks like "AD:Video_Reward:Request". The value is the running total of
			// completed ads, not this event's count: after 3 completions, a later Request sends 3.
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent("AD:" + tipo + ":" + accion, PlayerPrefs.GetInt(KEY_VIDEOS_COMPLETADOS));
        }
        else
        {
			Debug.Log("Analytic error: La accion " + accion + " no es valida");
        }
	}
}
