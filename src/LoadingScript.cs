/*
 * After a four-second pause, removes the persistent Music object and loads the scene named in
 * Constansts.SceneToLoad.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {



	// Use this for initialization
	void Start () {
		StartCoroutine(LoadLevel());
	}

	IEnumerator LoadLevel(){
		yield return new WaitForSeconds(4);
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		Application.LoadLevel(Constansts.SceneToLoad);
		Application.LoadLevel(Constansts.SceneToLoad);
	}

}
