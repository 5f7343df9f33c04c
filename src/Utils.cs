/*
 * UI event handlers that switch level-map scrolling off and on.
 */
using UnityEngine;

public class Utils : MonoBehaviour {

	public void DisableScrolling()
	{
		Debug.Log("Entrando en disable scrolling");
		FindObjectOfType<LevelsMap>().DisableScrolling();
	}

	public void EnableScrolling()
	{
		Debug.Log("GameStatus: "+LevelManager.THIS.gameStatus);

		// Scrolling returns only outside active play, so during a level the map stays locked.
		if (LevelManager.THIS.gameStatus!= GameState.Playing){
			FindObjectOfType<LevelsMap>().EnableScrolling(Camera.main);
		}
	}

	public void PlaySoundButton(){
	}

	public void OnFinished(){
	}
}
