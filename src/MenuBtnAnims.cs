/*
 * Plays the main menu entry animation. Each button slides in along local x with staggered delays,
 * and an ad is requested through GameConfigs.mee after 1.5 s.
 */
using UnityEngine;

public class MenuBtnAnims : MonoBehaviour {

	public GameObject PlayBtn, StoreBtn, MoreBtn;

	// Use this for initialization
	void Start () {
		iTween.MoveFrom (PlayBtn, iTween.Hash ("x", 650, "time", 0.5f,"delay", 0.1f,"islocal", true, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveFrom (StoreBtn, iTween.Hash ("x", 2000, "time", 0.5f,"delay", 0.6f,"islocal", true, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveFrom (MoreBtn, iTween.Hash ("x", 2000, "time", 0.5f,"delay", 0.8f,"islocal", true, "easetype", iTween.EaseType.easeOutElastic));

        // 1.5 s falls after the last button's 0.8 s delay plus its 0.5 s tween. GameConfigs.mee
        // must already exist, which means the boot object ran its Awake earlier.
        Invoke("DisplayAd",1.5f);
	}




    void DisplayAd()
    {
        GameConfigs.mee.ShowAd();
    }

}
