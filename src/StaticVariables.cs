using UnityEngine;

/// <summary>
/// Game state shared across scenes. The kill task starts at 3, the value GameManager resets it to, with
/// the draw's upper limit above it.
/// </summary>
public class StaticVariables {

	public static int _sharkSelected;
	public static int _presentKillTask = 3;
	public static bool _retryMission;
	public static int _limitInc = 5;
	public static int _currentLevel;
	public static int _nextLevel;
	public static bool sv_allLevelsUnlocked;
	public static bool sv_allSharksUnlocked;
	public static int _lvl1played, _lvl2played, _lvl3played, _lvl4played, _lvl5played;
	public static int _selectedCamAngle;
	public static bool popUpEnabled;
}
