// The example host: plays Unity's part, building scenes and running frames as its arguments ask.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game scripts from its arguments: a scene name loads that scene, key=value saves an
/// integer, a number runs that many seconds of frames, and any other word calls a level-selection
/// method. Build is hooked into scene loading, so it creates each scene and keeps the
/// level-selection script that those calls reach. Active objects and their text are printed last.
/// </summary>
class Program {
	static LevelSelectionScript levelSelection;

	static void Main (string[] args) {
		Resources.assets["Prefabs/Music"] = new GameObject("Music"){ tag = "Music" };
		// The prefab's constructor put it in the scene, so clearing the scene leaves it only as an
		// asset.
		Engine.scene.Clear();
		Engine.buildScene = Build;
		foreach(string arg in args){
			// Splitting on both '=' and ':' serves key=value and Name:arg alike, so "Name:Level2"
			// passes the Level2 transform and "Name:3" passes 3.
			string[] parts = arg.Split('=', ':');
			if(arg is "Splash" or "LevelSelection" or "LoadingScene") Application.LoadLevel(arg);
			else if(arg.Contains('=')) PlayerPrefs.SetInt(parts[0], int.Parse(parts[1]));
			else if(double.TryParse(arg, out double seconds)) Engine.Run(seconds);
			else typeof(LevelSelectionScript).GetMethod(parts[0]).Invoke(levelSelection, parts.Length < 2 ? null : new[]{ int.TryParse(parts[1], out int n) ? n : (object) GameObject.Find(parts[1]).transform });
		}
		foreach(GameObject g in Engine.scene){
			// TextMesh text comes first and UI Text second, and TrimEnd drops the trailing space
			// when neither exists.
			if(g.activeSelf) System.Console.WriteLine((g.name + " " + (g.GetComponent<TextMesh>()?.text ?? g.GetComponent<Text>()?.text)).TrimEnd());
		}
	}

	static void Build (string scene) {
		new GameObject("FPS").AddComponent<TextMesh>().gameObject.AddComponent<HUDFPS>();
		if(scene == "Splash") new GameObject(scene).AddComponent<MainLoadingScene>();
		if(scene == "LoadingScene") new GameObject(scene).AddComponent<LoadingScript>();
		if(scene != "LevelSelection") return;
		new GameObject("AdsManager").AddComponent<AdsManager>();
		Transform levels = new GameObject("Levels").transform;
		// Builds Level1 to Level3, each with a disabled child and a Button whose Stars child holds
		// three hidden stars.
		for(int i = 1; i <= 3; i++){
			Transform level = Add("Level" + i, levels);
			Add("disabled", level);
			Transform stars = Add("Stars", Add("Button", level));
			for(int k = 0; k < 3; k++) Add("Star", stars).gameObject.SetActive(false);
		}
		LevelSelectionScript s = levelSelection = new GameObject(scene).AddComponent<LevelSelectionScript>();
		s.levels = levels;
		s.buttonSound = new GameObject("ButtonSound").AddComponent<AudioSource>();
		s.coinsText = new GameObject("Coins").AddComponent<Text>();
		s.rateDialog = new GameObject("RateDialog"){ activeSelf = false };
		s.notEnoughCoinsDialog = new GameObject("NotEnoughCoins"){ activeSelf = false };
		s.notEnoughCoinsText = s.notEnoughCoinsDialog.AddComponent<Text>();
		s.unlockDialog = new GameObject("Unlock"){ activeSelf = false };
		s.unlockCoinsText = s.unlockDialog.AddComponent<Text>();
	}

	static Transform Add (string name, Transform parent) {
		Transform t = new GameObject(name).transform;
		t.SetParent(parent);
		return t;
	}
}
