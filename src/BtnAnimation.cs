/*
 * Makes its object pulse by scaling x toward -0.025 over one second and back, looping forever.
 */
using UnityEngine;

public class BtnAnimation : MonoBehaviour
{
	 
	// Use for initialization
	void Start ()
	{
	iTween.ScaleTo(this.gameObject,iTween.Hash("x",-0.025,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong
	                                         ));  
	}
}
