/*
 * Shows a Unity Ads rewarded video and picks the reward by the name of the object this component
 * sits on: a life for MoreLives, or a random booster for Gift or MenuPlay. Each ad request and
 * result is reported to analytics. A booster reward, whether it comes from the video or from
 * LevelManager's OnGiftReceived event, opens the reward canvas with that boost's icon, grants the
 * boost through InitScript and records the time.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class VideoAdsManager : MonoBehaviour {

	void OnEnable()
	{
		// Subscribed only while enabled, so gifts raised by LevelManager reach this handler only
		// while the object is active.
		LevelManager.OnGiftReceived += OnGiftReceived;
	}

	void OnDisable()
	{
		LevelManager.OnGiftReceived -= OnGiftReceived;
	}

	public void ShowRewardedVideo()
	{
		AnalyticsManager.anuncio("Video_Reward", "Request");
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);
	}

	void HandleShowResult(ShowResult result)
	{
		if(result == ShowResult.Finished) {
			AnalyticsManager.anuncio("Video_Reward", "Complete");

			if (gameObject.name=="MoreLives"){
				Debug.Log("El vídeo se ha reproducido bien, le doy una vida");
				
				InitScript.Instance.AddLife(1);
			}else if (gameObject.name=="Gift" || gameObject.name=="MenuPlay"){
				// The integer Random.Range excludes its maximum, so with three rewards the index
				// is 0, 1 or 2. The list must not be empty.
				int index = Random.Range(0,LevelManager.Instance.rewardsByWatchingVideo.Count);
				Debug.Log("Vídeo OK, le damos un booster aleatorio: "+index);
				BoostType boost = LevelManager.Instance.rewardsByWatchingVideo[index];
				Debug.Log("Has ganado un "+boost.ToString());
					OnGiftReceived(boost);
			}
	    }else if(result == ShowResult.Skipped) {
	    		Debug.Log("El vídeo ha sido saltado");
				AnalyticsManager.anuncio("Video_Reward", "Interrupted");

	    }else if(result == ShowResult.Failed) {
	    		Debug.Log("El vídeo ha fallado");
				AnalyticsManager.anuncio("Video_Reward", "NoFill");

	    }
	}

	void OnGiftReceived(BoostType boost)
	{
		Debug.Log("Llamando a evento ongiftreceived");
		GameObject canvasRewardResult = GameObject.Find("CanvasGlobal").transform.Find("MenuRewardedVideoResult").gameObject;
		canvasRewardResult.SetActive(true);
		// Shows the child named after the boost's enum member, for example Image/Bomb.
		canvasRewardResult.transform.Find("Image/"+boost).gameObject.SetActive(true);

		InitScript.Instance.BuyBoost(boost, 0, 1);

		DisableVideoForTime();
	}

	void DisableVideoForTime()
	{
		// Stores the current local time as text under lastTimeVideoGift, in the device culture's
		// format.
		PlayerPrefs.SetString("lastTimeVideoGift",System.DateTime.Now.ToString());
	}

	public void DisableBoosterVisibility()
	{
		GameObject canvasRewardResult = GameObject.Find("CanvasGlobal").transform.Find("MenuRewardedVideoResult/Image").gameObject;

		// Hides the reward icons that OnGiftReceived may have shown, so the next result shows only
		// its own icon.
		canvasRewardResult.transform.Find("ExtraTime").gameObject.SetActive(false);
		canvasRewardResult.transform.Find("Stripes").gameObject.SetActive(false);
		canvasRewardResult.transform.Find("Bomb").gameObject.SetActive(false);
		canvasRewardResult.transform.Find("Colorful_bomb").gameObject.SetActive(false);
		canvasRewardResult.transform.Find("Hand").gameObject.SetActive(false);
		canvasRewardResult.transform.Find("Packages").gameObject.SetActive(false);


	}


} 
