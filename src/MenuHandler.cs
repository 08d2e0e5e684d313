using UnityEngine;

/// <summary>
/// Opens the store when the menu is loaded with InitTween set to "Store".
/// </summary>
public class MenuHandler : MonoBehaviour {

	public static string InitTween;

	void Start () {
		if (InitTween == "Store") {
			InitTween = null;
			Application.LoadLevel ("Store");
		}
	}
}
