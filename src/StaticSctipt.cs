/// <summary>
/// State shared between the scripts and scenes. LevelSelected is 1-based; life runs from 1 down to
/// 0; triggerChecker starts true so that the first shot can count.
/// </summary>
public class StaticSctipt {

	public static float life = 1.0f;
	public static int LevelSelected;
	public static int deerCount;
	public static int deerCountToView;
	public static int headShoot;
	public static int storeScene;
	public static bool GameOver;
	public static bool Attacked;
	public static bool isShoot;
	public static bool triggerChecker = true;
	public static bool zombieHeadshot;
	public static bool zombieBodyshot;
}
