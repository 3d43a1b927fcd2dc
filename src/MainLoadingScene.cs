/*
 * Keeps the screen from sleeping, then loads the MainMenu scene after a three-second wait.
 */
using UnityEngine;
using System.Collections;

public class MainLoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StartCoroutine(LoadScene());
	}
	
	IEnumerator LoadScene(){
		yield return new WaitForSeconds(3);
		Application.LoadLevel("MainMenu");
	}
}
