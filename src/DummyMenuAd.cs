using UnityEngine;

/// <summary>
/// Every callback body is empty; the component has no behaviour.
/// </summary>
public class DummyMenuAd : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}

    
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
