using UnityEngine;

/// <summary>
/// Every callback body is empty; the component has no behaviour.
/// </summary>
public class HideGP : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
