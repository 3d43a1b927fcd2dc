/*
 * Builds the level-selection screen from PlayerPrefs: coin total, unlocked levels and star counts.
 * Coming back from gameplay shows an interstitial ad and a delayed rate dialog. Locked levels are
 * bought with coins, and the chosen level reaches the loading scene through
 * Constansts.SceneToLoad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {

	public Transform levels;
	public GameObject rateDialog;
	public AudioSource buttonSound;
	public Text coinsText;
	public GameObject notEnoughCoinsDialog;
	public Text notEnoughCoinsText;
	public GameObject unlockDialog;
	public Text unlockCoinsText;

	int levelNumClicked;
	AdsManager adsManager;
	int coins;
	Transform selectedLevel;
	int coinsToUnlock;


	void Awake(){
		coins = PlayerPrefs.GetInt("Coins", 0);
		coinsText.text = coins.ToString();
	}

	// Use this for initialization
	void Start () {

		for(int i = 0; i < levels.childCount;i++){
			Transform level = levels.GetChild(i);
			// Each level's second child must hold a Stars object whose children are the star
			// icons, switched on in order.
			Transform stars = level.GetChild(1).FindChild("Stars");
			Transform disabled = level.FindChild("disabled");
			int starCount = PlayerPrefs.GetInt("Level"+(i+1)+"Stars");

			// The saved count defaults to 1, so level 0 is always open; with a count of 3, levels
			// 0 to 2 lose their disabled overlay.
			if(PlayerPrefs.GetInt("Unlocked Levels", 1)-1 >= i){
				disabled.gameObject.SetActive(false);
			}

			for(int k = 0; k < starCount;k++){
				GameObject star = stars.GetChild(k).gameObject;
				star.SetActive(true);
			}
		}

		GameObject ads = GameObject.Find("AdsManager");
		if(ads){
			adsManager = ads.GetComponent<AdsManager>();
		}
		
		
		if(Constansts.isFromGamePlay){
			if(adsManager) adsManager.ShowInterstitial();
			StartCoroutine(ShowRateDialog());
		}

		if(!GameObject.FindGameObjectWithTag("Music")){
			// An Sfx value of 0 means sound is on; the music object survives scene loads and is
			// created only if none tagged Music exists.
			if(PlayerPrefs.GetInt("Sfx", 0) == 0){
				GameObject music = (GameObject) Instantiate(Resources.Load("Prefabs/Music", typeof(GameObject)));
				DontDestroyOnLoad(music);
				music.name = "Music";
			}
		}

		PlayerPrefs.SetInt("RateCount", PlayerPrefs.GetInt("RateCount", 0)+1);

		// Cleared here so the ad and the rate dialog appear only on the first visit after
		// gameplay.
		Constansts.isFromGamePlay = false;
		if(adsManager) adsManager.LogEvent("LevelSelection");

	}

	public void LevelClicked(int levelNum){
		if(PlayerPrefs.GetInt("Sfx", 0) == 0){
			buttonSound.Play();
		}
		this.levelNumClicked = levelNum;
		PlayClicked();
	}

	public void LockClicked(Transform level){
		// Sibling index 1 costs 100 coins and index 2 costs 300; any other index keeps the last
		// cost set.
		if(level.GetSiblingIndex() == 1){
			coinsToUnlock = 100;
		}
		else if(level.GetSiblingIndex() == 2){
			coinsToUnlock = 300;
		}
		selectedLevel = level;
		if(coins < coinsToUnlock){
			notEnoughCoinsText.text = coinsToUnlock.ToString();
			notEnoughCoinsDialog.SetActive(true);
		}
		else{
			unlockCoinsText.text = coinsToUnlock.ToString();
			unlockDialog.SetActive(true);
		}
	}

	public void BackClicked(){
		if(PlayerPrefs.GetInt("Sfx", 0) == 0){
			buttonSound.Play();
		}
		Application.LoadLevel("MainMenu");
	}

	public void PlayClicked(){
		if(PlayerPrefs.GetInt("Sfx", 0) == 0){
			buttonSound.Play();
		}
		Constansts.adCount++;
		Constansts.isFromGamePlay = true;
		Constansts.gameOverCount = 1;
		Constansts.SceneToLoad = "Level"+levelNumClicked;
		Application.LoadLevel("LoadingScene");
	}

	public void CancelClicked(){
		if(PlayerPrefs.GetInt("Sfx", 0) == 0){
			buttonSound.Play();
		}
	}

	public void UnlockClicked(){
		if(PlayerPrefs.GetInt("Sfx", 0) == 0){
			buttonSound.Play();
		}
		unlockDialog.SetActive(false);
		selectedLevel.FindChild("disabled").gameObject.SetActive(false);
		coins -= coinsToUnlock;
		coinsText.text = coins.ToString();
		PlayerPrefs.SetInt("Coins", coins);
		// Stores the bought level's index plus one, so the check in Start treats it and every
		// earlier level as unlocked on the next visit.
		PlayerPrefs.SetInt("Unlocked Levels", selectedLevel.GetSiblingIndex()+1);
	}

	IEnumerator ShowRateDialog(){
		yield return new WaitForSeconds(0.5f);
		rateDialog.SetActive(true);
	}
}
