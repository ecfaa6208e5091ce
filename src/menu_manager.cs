/*
 * Drives the main menu: clicks arrive through OnButtonClick, which plays a click sound, may show
 * an interstitial ad, and routes by the clicked object's name to scene loading, music-button
 * swapping, sharing or rating. Sound state lives in the PlayerPrefs float "Soundset", where 1
 * means on; SetSound flips it, and OnEnable and Update copy it onto the sound button's sprite.
 * Scene loads run as a coroutine that shows the loading panel and moves the slider until loading
 * finishes. Pressing Escape quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;
using UnityEngine.SceneManagement;


public class menu_manager : BaseMonoBheviour
{
	public GameObject selectBikePanel;
	public GameObject inactiveObj;
	public GameObject loadingPanel;
	public Slider loadingSlider;
	public GameObject soundBtn;

	public Sprite sound_on;
	public Sprite sound_off;

	//SOUND SOURCE REALETD TO UI BTN
	public AudioSource myAudioSourceBtnClick;
	public AudioSource loadingSound;

	string subject = "This Game is Owsome";
	string body;
	private string packagename;
	private static Dictionary<string, int> dt;


	// Use this for initialization
	void Start ()
	{
		
	}

	private void OnEnable()
	{
		// GetFloat returns 0 when the key was never set, so a fresh install shows the off sprite.
		float isSound = PlayerPrefs.GetFloat("Soundset");
		Debug.Log("sound value :" + isSound);

		if(isSound == 1)
		{
			soundBtn.GetComponent<Image>().sprite = sound_on;
		}

		else
		{
			soundBtn.GetComponent<Image>().sprite = sound_off;
		}

	}

	private void Update()
	{
		// Re-read every frame so the sprite follows SetSound right after a toggle without other
		// wiring.
		float isSound = PlayerPrefs.GetFloat("Soundset");
		if(isSound == 1)
		{
			soundBtn.GetComponent<Image>().sprite = sound_on;
		}
		else
		{
			soundBtn.GetComponent<Image>().sprite = sound_off;
		}

		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}
	#region OnButtoncall
	public void playBtn()
	{
        LoadLevel("GamePlay");
		loadingSound.Play();
	}

	public void selectBikeBtn()
	{
        StartCoroutine (waitBounceBtn ());
	}

    IEnumerator waitBounceBtn()
    {
        // Waits five fixed steps before the scene change starts; at a 0.02 s fixed step that is
        // 0.1 s.
        yield return new WaitForSeconds (Time.fixedDeltaTime * 5);
        LoadLevel("select_menu");
    }

	public override void OnButtonClick (GameObject gameObj)
    {
        base.OnButtonClick (gameObj);
		myAudioSourceBtnClick.Play();

        switch (gameObj.name)
        {
            case "playBtn":
                AdManager.ShowInterstitialAd();
                playBtn();
                break;
            case "selectBikeBtn":
				AdManager.ShowInterstitialAd();
                selectBikeBtn();
                break;
            case "scoreBtn":
                break;
            case "tutorialBtn":
                break;
            case "moreBtn":
                break;
            case "MusicOFF":
                // The two music buttons take turns: the clicked one hides, the one held in
                // inactiveObj shows, and the clicked one becomes the held one for the next click.
                gameObj.SetActive(false);
                inactiveObj.SetActive(true);
                inactiveObj = gameObj;
                break;
            case "MusicON":
                gameObj.SetActive(false);
                inactiveObj.SetActive(true);
                inactiveObj = gameObj;
                break;
			case "shareBtn":
				share();
				break;
			case "rateBtn":
				rate();
				break;
        }
    }

	#endregion

	public void LoadLevel(string level)
	{
		StartCoroutine(AsynchronousLoad(level));
	}

	IEnumerator AsynchronousLoad (string scene)
	{
		// Yields once so the calling frame finishes before loading begins.
		yield return null;
		AsyncOperation ao = SceneManager.LoadSceneAsync (scene);
		loadingPanel.SetActive (true);
		while (!ao.isDone) 
		{
			// Unity reports load progress only up to 0.9 until the scene activates, so dividing by
			// 0.9 maps it onto 0 to 1; for example 0.45 shows as 0.5 on the slider.
			float progress = Mathf.Clamp01(ao.progress / 0.9f);
			loadingSlider.value = progress;

			yield return null;
		}
	}

	public void SetSound()
	{
		float isSound = PlayerPrefs.GetFloat("Soundset");

		// Any stored value other than 1, including the unset 0, turns sound on.
		if(isSound == 1)
		{
			isSound = 0;
		}
		else
		{
			isSound = 1;
		}

		PlayerPrefs.SetFloat("Soundset",isSound);
	}

	public void share()
	{
		packagename = Application.identifier;
		// Body is stored in a field before the coroutine starts because ShareAndroidText reads it
		// from there.
		body = "To try this amazing game please follow link \n" + "https://play.google.com/store/apps/details?id="+packagename;
		StartCoroutine(ShareAndroidText());
	}

	public void rate()
	{
		string packageName = Application.identifier;
		// Opens the store page for this app's own identifier.
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + packageName);
	}
	#region IEnumerator

	IEnumerator ShareAndroidText()
	{
		// Waits for the frame end, then builds an Android ACTION_SEND plain-text intent carrying
		// subject and body and starts it through a chooser from the current Unity activity; this
		// depends on Android Java classes being present.
		yield return new WaitForEndOfFrame();
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", jChooser);
	}

	#endregion
}
