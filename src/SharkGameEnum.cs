/// <summary>
/// PlayerPrefs key names.
/// </summary>
public class SharkGameEnum {

	public const string _islandUnlocked = "_islandUnlocked";
	public const string _inGameCash = "_inGameCash";
}
