/// <summary>
/// Names of the scene objects and tags the scripts look up, and the clip indexes they play.
/// </summary>
public class GameConstants {

	public static string OBJ_ENGINE = "engine";
	public static string OBJ_ARCHIVIEMENT_POPUP = "popUpArchiviement";
	public static string OBJ_PANEL_ARCHIVIEMENT = "panelArchiviement";
	public static string OBJ_BTNRETRY = "btnRetry";
	public static string OBJ_TXTGAMEOVER = "txtGameOver";
	public static string BTN_VIDEOREWARD = "btnVideoReward";
	public static string OBJ_GOOGLE_REWARD_ADS = "googleRewardAds";
	public static string MARKER_SCENARIO_TAG = "markerScenario";

	// Index of the silent clip in audioclips and audioVoicesClip.
	public static int SOUND_EMPTY = 0;
	public static int VOICE_EMPTY = 0;
}
