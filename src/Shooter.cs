/*
 * Turns an enemy on the horizontal plane to face the object named ShooterTarget. Once it is closer
 * than MyRange, it plays its shoot animation every three seconds. Update fires one bullet per
 * animation cycle when the Shoot clip passes 1.2 seconds.
 */
using UnityEngine;

public class Shooter : MonoBehaviour {

public   Transform SpawnPoint;
			bool Shooted;
	public	Transform Target;
			GameObject Bullet;
	public GameObject FireEffect;
			Vector3 Direction;
			Vector3 TargetPosition;
	public bool ImAcctive,ShootTrigger;
	public float MyRange = 20;
	Vector3 LookAtMe;
	void Start () 
	{
		ImAcctive = false;
	}

	// Update is called once per frame
	void Update () 
	{
	
		if(ShootTrigger)
		{
			// ShootTrigger is cleared and ImAcctive stays true, so the repeating call is scheduled
			// only once.
			InvokeRepeating("PlayShootAnim",0,3);
			ShootTrigger = false;
		}

		if(GameObject.Find("ShooterTarget").name == "ShooterTarget" && Target == null)
		{
		Target = GameObject.Find("ShooterTarget").transform;
		TargetPosition = Target.position;
		TargetPosition.y = transform.position.y;
		}

					if(Vector3.Distance(transform.position,Target.position)<MyRange && !ImAcctive)
					{
						ImAcctive  = true;
						ShootTrigger = true;
						
					}
					LookAtMe = new Vector3(Target.position.x,
					                       transform.position.y,
										   Target.position.z);
					transform.LookAt(LookAtMe);
			
				if(GetComponent<Animation>().IsPlaying("Shoot"))
				{
					// Shooted blocks further bullets after 1.2 s in the same cycle, and it is
					// cleared once the clip time falls below 1 on the next play.
					if(GetComponent<Animation>()["Shoot"].time>1.2 && !Shooted)
					{
						ShootNow();
					}
					if(GetComponent<Animation>()["Shoot"].time<1)
					{
					Shooted = false;
						
					}
					
                  }
		
	}
	
	void ShootNow()
	{
		Target = GameObject.Find("ShooterTarget").transform;
		Debug.Log("Distance_"+Vector3.Distance(transform.position,Target.position));
				Debug.Log("Shooted");
				// Normalizing keeps the 2000 force the same at any distance; the bullet is
				// destroyed one second later.
				Direction = Target.transform.position - SpawnPoint.transform.position;
				Direction.Normalize();
				Bullet = Instantiate(Resources.Load("Bullet")) as GameObject;
				Bullet.transform.position = SpawnPoint.transform.position;
				Bullet.GetComponent<Rigidbody>().isKinematic = false;
				Shooted = true;
				Bullet.GetComponent<Rigidbody>().AddForce(Direction*2000);
				Invoke("DestroyBullet",1);
				AudioSource.PlayClipAtPoint(Resources.Load("Gun") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
		
	 }
	
	void PlayShootAnim()
	{
		if(ImAcctive)
		{
		GetComponent<Animation>().Play();
		}
	}
	void DestroyBullet()
	{
		Destroy(Bullet);
	}
}
