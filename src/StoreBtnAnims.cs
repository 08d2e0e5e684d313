/*
 * Slides the Home and Restore buttons up from y = -400 into place on start. Restore's 0.6 s delay
 * starts its slide just as Home's 0.5 s slide ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoreBtnAnims : MonoBehaviour 
{
	public GameObject HomeBtn, RestoreBtn;

	void Start () 
	{
		iTween.MoveFrom (HomeBtn, iTween.Hash ("y", -400, "time", 0.5f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveFrom (RestoreBtn, iTween.Hash ("y", -400, "time", 0.5f, "delay", 0.6f, "easetype", iTween.EaseType.easeOutElastic));
	}

	void Update () 
	{
	}
}
