/*
 * Mirrors this object's active state into StaticVariables.popUpEnabled.
 */
using UnityEngine;

public class PopUpEnabled : MonoBehaviour {
	void OnEnable()
	{
        StaticVariables.popUpEnabled = true;
	}
	
	
	void OnDisable()
	{
        StaticVariables.popUpEnabled = false;
	}
}
