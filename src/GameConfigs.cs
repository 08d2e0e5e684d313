/*
 * Persistent boot object. It registers itself as the static mee, loads Menu after half a second,
 * starts StartApp and preloads an ad. ShowAd skips the first call, then alternates between
 * StartApp and Unity Ads unless NoAdsBuy is 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameConfigs : MonoBehaviour {

    public static GameConfigs mee;

    bool isStartapp = true;

    void Awake()
    {
        // The object survives scene loads, so GameConfigs.mee stays usable from MenuBtnAnims and
        // ButtonActions. A later copy would overwrite mee.
        DontDestroyOnLoad(this.gameObject);
        mee = this;
    }

    // Use this for initialization
    void Start () {

        if (!PlayerPrefs.HasKey("isFirstTimeLaunch"))
        {
            PlayerPrefs.SetInt("isFirstTimeLaunch",1);
        }



	    // StartApp init below runs in this same frame, before the delayed menu load.
	    Invoke ("LoadMenu", 0.5f);

        StartApp.StartAppWrapper.init();
        RequestStartAppAd();
	}


    public void ShowMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher");
    }

    void LoadMenu()
    {
        Application.LoadLevel("Menu");
    }


    void RequestStartAppAd()
    {
        if (PlayerPrefs.GetInt("NoAdsBuy") != 1)
        {
            StartApp.StartAppWrapper.loadAd();
        }
    }



    public void ShowAd()
    {

        // The first call only sets isFirstTime to 2 and shows nothing. Later calls alternate:
        // StartApp, Unity Ads, StartApp, and so on. The toggle flips even when NoAdsBuy is 1.
        if (PlayerPrefs.GetInt("isFirstTime") == 2)
        {
            if (PlayerPrefs.GetInt("NoAdsBuy") != 1)
            {
                if (isStartapp)
                {
                    StartApp.StartAppWrapper.showAd();
                    // A fresh StartApp ad is requested one second after one is shown.
                    Invoke("RequestStartAppAd", 1f);
                }
                else
                {
                    Advertisement.Show();
                }
            }

            isStartapp = !isStartapp;

        }

        PlayerPrefs.SetInt("isFirstTime",2);


    }




}
