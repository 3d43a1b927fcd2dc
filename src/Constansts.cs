/// <summary>
/// Static flags, counters and a scene name that live for the whole run, outside any scene.
/// </summary>
public static class Constansts {
	public static bool isFromGamePlay;
	public static int adCount, gameOverCount;
	public static string SceneToLoad;
}
