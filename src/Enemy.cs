/*
 * Handles one target that the player removes on contact. Update snaps back large positive roll.
 * When the Player-tagged collider enters, the enemy plays a scream chosen by its own tag, a
 * splash, and a blood effect chosen by camera angle, then is destroyed after 0.1 seconds.
 * DestroyMe adds 100 to LevelScore and increments GameManager.TargetsFinished, which GameManager
 * compares with LevelTarget.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public ParticleSystem EnemyBlood1;
	public ParticleSystem EnemyBlood2;
	// Use this for initialization
	void Start () {
		EnemyBlood1 = GameObject.Find ("BloodParticle").GetComponent<ParticleSystem> ();
		EnemyBlood2 = GameObject.Find ("2ndCamBlood").GetComponent<ParticleSystem> ();
	}
	
	// Update is called once per frame
	void Update () {

        // DeltaAngle maps z into -180..180, so 350 degrees counts as -10 and is kept. Only a
        // positive roll of 20 or more resets, and the reset clears x and y too.
        if (Mathf.DeltaAngle(0f, transform.eulerAngles.z) >= 20f)
        {
            transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }
    }

	void OnTriggerEnter(Collider ColObj)
	{
		if(ColObj.gameObject.tag=="Player")
		{
			if(gameObject.tag=="EnemyMale")
			{
				AudioSource.PlayClipAtPoint(Resources.Load("GuyScream") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			}else if(gameObject.tag=="EnemyFeMale")
			{
				AudioSource.PlayClipAtPoint(Resources.Load("GirlScream") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			}
			// Removal and scoring happen 0.1 seconds later in DestroyMe.
			Invoke("DestroyMe",0.1f);
			// Camera angles 1 and 3 use the main blood effect; any other value uses the second
			// camera's.
			if(StaticVariables._selectedCamAngle== 1 || StaticVariables._selectedCamAngle== 3)
			{
				EnemyBlood1.Play();
			}else{
				EnemyBlood2.Play();
			}
		}
	}

	void DestroyMe()
	{ 
		Destroy(gameObject);
		PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore")+100);
		GameManager.TargetsFinished++;
	}
}
