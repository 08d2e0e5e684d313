using UnityEngine;

/// <summary>
/// A UI page that slides into view.
/// </summary>
public class UIparent : MonoBehaviour {

	public void MoveInGUI()
	{
		gameObject.SetActive (true);
		iTween.MoveTo (gameObject, iTween.Hash ("x", 0, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
	}
}
