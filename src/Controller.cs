/*
 * Drives a player-steered swimming character. Each frame, Update reads the arrow keys and the
 * cross-platform "Vertical" and "Horizontal" axes to move and yaw the transform, picks swim
 * animations and speeds, and can start a physics jump that ResetJump clears two seconds later.
 * Collision and trigger callbacks keep the inWater, onGround and static StillInWater flags, which
 * the move methods read to choose speeds, and being on ground drains Health. When the static
 * Health reaches zero before the level is completed, Update hands off to GameManager and
 * TimeManager and shows the level-fail page.
 */
using UnityEngine;

public class Controller : MonoBehaviour {

    #region Variables

    /// <summary>
    /// Reset to 8 in Start, then switched among 6, 7 and 8 by the move methods depending on water
    /// state.
    /// </summary>
    public float MoveSpeed;
    /// <summary>
    /// Yaw in degrees per second applied by MoveLeft and MoveRight.
    /// </summary>
    public float RotateSpeed;

    private CharacterController Player;
    /// <summary>
    /// World-space move vector rebuilt every Update from the vertical axis. OnCollisionEnter also
    /// reads it to push objects.
    /// </summary>
    private Vector3 MoveDir;
    private Vector3 JumpDir;
    public GUIText DebugText;
	public GUIText TaskText;
    /// <summary>
    /// Static, so bullet hits, the ground drain and the fail check all share one value. Start sets
    /// it to 100.
    /// </summary>
    public static float Health;

    /// <summary>
    /// OnCollisionStay sets this and inWater as opposites. OnCollisionExit only clears this one.
    /// </summary>
    public bool onGround;
    public bool inWater; 
    /// <summary>
    /// Blocks a new jump from either the Space key or JumpBtn until ResetJump runs.
    /// </summary>
    public bool Jumping;
    public bool isrunning;
    public bool MovingForward;
    public bool MovingBackward;
	public GUITexture HealthBar;
	public GUITexture HealthBarFrame;
	public GUITexture HealthCroc;
	public GUITexture CounterIcon;
	public GUITexture TimerIcon;
	/// <summary>
	/// Static. True from the start of a jump until ResetJump.
	/// </summary>
	public static bool Attacking;
    /// <summary>
    /// True while the character overlaps the trigger tagged WaterTop.
    /// </summary>
    public static bool StillInWater;
    public static bool nearToShore;
    public GameObject SharkBody;

    /// <summary>
    /// A 1280x800 reference page; fixed pixel sizes are scaled from it to the real screen.
    /// </summary>
    private float buildTexPageWidth=1280f;
    private float buildTexPageHeight=800f;

    private float GUIPageWidth=1280f;
    private float GUIPageHeight=800f;

    #endregion
    public GUITexture ScoreIcon;
    public GameObject HelpObj;

    public static string _helpShown="NotShown";
    public GameObject _levelFail;

    public AudioSource _swimSound;
    /// <summary>
    /// GameManager lets Escape open the quit popup only while this is true.
    /// </summary>
    public static bool sb_taskSeen = false;

    private void Awake()
    {
        // FindGameObjectWithTag returns only active objects, so the fail page must be active at
        // load; Update activates it again on failure.
        _levelFail = GameObject.FindGameObjectWithTag("LevelFailPage");
    }
    // Use this for initialization
    void Start () {
        // Statics keep their values across scene loads, so the flag is cleared per level.
        sb_taskSeen = false;

        _swimSound = GameObject.FindGameObjectWithTag("SwimShark").GetComponent<AudioSource>();
        Input.multiTouchEnabled = true;
       
		// Tagging the water surface and making it a trigger is what lets the OnTrigger callbacks
		// set StillInWater and play the splash sound.
		GameObject.Find ("water_plane_top").tag = "WaterTop";
		GameObject.Find ("water_plane_top").GetComponent<MeshCollider> ().isTrigger = true;
        
        RotateSpeed = 40f;
       
        SharkBody = GameObject.Find("Armature");
        HealthBar = GameObject.Find("HealthBarFill").GetComponent<GUITexture>();
        // The one-argument overload sizes the texture from its own pixel dimensions.
        GuiTextureSizer(HealthBar);

        HealthBarFrame = GameObject.Find("HealthBarFrame").GetComponent<GUITexture>();
        GuiTextureSizer(HealthBarFrame);

        HealthCroc = GameObject.Find("HealthCroc").GetComponent<GUITexture>();
        CounterIcon = GameObject.Find("CounterIcon").GetComponent<GUITexture>();
        TimerIcon = GameObject.Find("TimerIcon").GetComponent<GUITexture>();
        ScoreIcon = GameObject.Find("ScoreIcon").GetComponent<GUITexture>();
        // Sized from fixed reference pixels (113x38) instead of its texture.
        GuiTextureSizer(HealthCroc, 113, 38);
        GuiTextureSizer(CounterIcon);
        GuiTextureSizer(TimerIcon);
        GuiTextureSizer(ScoreIcon);

        HelpObj=GameObject.Find("HelpObjects");
        // Stays hidden until WaitForHelp shows it and pauses time.
        HelpObj.gameObject.SetActive(false);

		Health = 100f;
        // Enemy.DestroyMe adds 100 per kill. GameManager shows this value and turns it into
        // rewards.
        PlayerPrefs.SetInt("LevelScore",0);

        Jumping = false;
        isrunning = false;
        MovingForward = false;
        MovingBackward = false;
		Attacking = false;
        Screen.orientation=ScreenOrientation.LandscapeLeft;
        MoveSpeed=8f;
    }


    /// <summary>
    /// UI entry point for jumping, with the same guard as the Space key in Update.
    /// </summary>
    public void JumpBtn()
    {
        if (Jumping)
            return;
        Jumping = true;
        Jump();
        Attacking = true;
    }
	// Update is called once per frame
	void Update () {
	
        // eulerAngles returns values from 0 to 360, so a small negative roll reads near 360 and
        // also passes this test. The rotation is eased back to a yaw-only one.
        if (transform.eulerAngles.z > 3f)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, transform.eulerAngles.y, 0), Time.time * 0.2f);
        }

        if (transform.eulerAngles.x > 1f || transform.eulerAngles.x < -1f)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, transform.eulerAngles.y, 0), Time.time * 0.2f);
        }

        

        if (transform.rotation.z >= 2f)
        {
            transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }
        
        if(SharkBody.transform.rotation.z>= 2f)
        {
        }


        // The body's pitch is levelled only outside the Jump animation, so the jump pose is not
        // overridden.
        if (!GetComponent<Animation>().IsPlaying("Jump"))
        {
            if (SharkBody.transform.eulerAngles.x >= 4f)
            {
                SharkBody.transform.rotation = Quaternion.Slerp(SharkBody.transform.rotation, Quaternion.Euler(0, transform.eulerAngles.y, 0), Time.time * 0.02f);
            }

        }
        // Example: axis 0.5 with MoveSpeed 8 gives a vector of length 4 along facing. Backward
        // input makes it point behind.
        MoveDir = CrossPlatformInput.GetAxis("Vertical") * transform.TransformDirection(Vector3.forward)*MoveSpeed;
        
        JumpDir = transform.TransformDirection(Vector3.forward) * 2f;
        // The swim sound stops when there is no vertical input. Turning restarts it through
        // MoveLeft and MoveRight.
        if(MoveDir.magnitude==0f && _swimSound.isPlaying)
        {
            _swimSound.Stop();
        }
		// The 0.1 and 0.2 thresholds act as dead zones for the analog axes.
		if (Input.GetKey (KeyCode.UpArrow) || CrossPlatformInput.GetAxis ("Vertical") > 0.1f) {
			MoveForward ();  
		} else
			MovingForward=false;
	if (Input.GetKey (KeyCode.DownArrow) || CrossPlatformInput.GetAxis ("Vertical") < -0.1f) {
			MoveBackward ();   
		} else
			MovingBackward=false;
        
		if (Input.GetKey (KeyCode.LeftArrow) || CrossPlatformInput.GetAxis ("Horizontal") < -0.2f) {
			MoveLeft ();
		}
		if (Input.GetKey (KeyCode.RightArrow) || CrossPlatformInput.GetAxis ("Horizontal") > 0.2f) {
			MoveRight ();
		}
		if (Input.GetKeyDown (KeyCode.Space) && !Jumping) {
            Jumping = true;		
			Jump ();
            Attacking = true;
		}

		if (!Input.anyKey && !GetComponent<Animation>().IsPlaying("Jump") && !Jumping) {
			GetComponent<Animation>().CrossFade("Slow Swim",0.2f);
            
		}
        if (Input.GetMouseButtonDown(0))
        {
            InputControll(Input.mousePosition);
        }

        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
        }

        // This stays true every frame after death. LevelHasFailed has its own guards, so its music
        // and ad start only once.
        if (Health <= 0f && !GameManager.LevelCompleted)
        {
            TimeManager.LevelFailed = true;
            GameManager._gameManagerScript.LevelHasFailed();
            _levelFail.gameObject.SetActive(true);
        }

        // Once 90% of the death clip has played, the LevelFail scene is loaded.
        if(GetComponent<Animation>().IsPlaying("deathcrok"))
        {
            Debug.Log(GetComponent<Animation>()["deathcrok"].normalizedTime);
            if (GetComponent<Animation>()["deathcrok"].normalizedTime > 0.9)
            {
                Application.LoadLevel("LevelFail");
            }
        }

		// Drains 12.5 per second, so a full 100 runs out after 8 seconds on ground. The bar height
		// is 2.12 reference pixels per point: 50 health gives 106, scaled by Screen.height/800.
		if (onGround && Health>0f) {
			Health-=12.5f*Time.deltaTime;  
			GuiTextureSizer (HealthBar,46,2.12f*Health);
		}
		
	}

	/// <summary>
	/// MoveDir already includes MoveSpeed, so the speed counts twice: axis 1 at speed 8 moves 8/5*8
	/// = 12.8 units per second. The body (inWater) case is fastest; being inside the surface
	/// trigger is slower; otherwise speed is lowest and the animation plays at 1.5.
	/// </summary>
	private void MoveForward(){
        if(!_swimSound.isPlaying)
        {
            _swimSound.Play();
        }
		transform.Translate (MoveSpeed/5*MoveDir*Time.deltaTime,Space.World);
		if (!Jumping) {
			if (inWater && !GetComponent<Animation>().IsPlaying("Jump")) {      

				GetComponent<Animation> (). CrossFade ("Quick Swim", 0.5f);
				MoveSpeed = 8f;
                RotateSpeed = 40f;
			} 
			else if (!GetComponent<Animation>().IsPlaying("Jump") && StillInWater) {
				GetComponent<Animation> (). CrossFade ("Quick Swim", 0.2f);
                GetComponent<Animation>()["Quick Swim"].speed = 1f;
				MoveSpeed = 7f;
                RotateSpeed = 35f;
			} else if (!GetComponent<Animation>().IsPlaying("Jump") && !StillInWater) {
				GetComponent<Animation> (). CrossFade ("Quick Swim", 0.2f);
                GetComponent<Animation>()["Quick Swim"].speed = 1.5f;
				MoveSpeed = 6f;
                RotateSpeed = 30f;
			}
		}
		MovingForward = true;
	}

    /// <summary>
    /// MoveDir is negative here because the axis is negative, so the same Translate moves backward.
    /// With only the arrow key and the axis at 0, MoveDir is zero and only the animation changes.
    /// </summary>
    private void MoveBackward()
    {
        if (!_swimSound.isPlaying)
        {
            _swimSound.Play();
        }

        
        RotateSpeed = 30f;

        transform.Translate(MoveSpeed/5 * MoveDir * Time.deltaTime, Space.World);
		if (!Jumping) {
			if (inWater && !GetComponent<Animation>().IsPlaying("Jump")) {
				GetComponent<Animation> (). CrossFade ("Quick Swim", 0.5f);
				MoveSpeed = 8f;
			} 
			else if (!GetComponent<Animation>().IsPlaying("Jump") && StillInWater) {
				GetComponent<Animation> (). CrossFade ("Quick Swim", 0.2f);
                GetComponent<Animation>()["Quick Swim"].speed = 1f;
				MoveSpeed = 7f;
			} else if (!GetComponent<Animation>().IsPlaying("Jump") && !StillInWater) {
				GetComponent<Animation> (). CrossFade ("Quick Swim", 0.2f);
                GetComponent<Animation>()["Quick Swim"].speed = 1.5f;
				MoveSpeed = 6f;
			}
		}
		MovingBackward = true;
    }

	/// <summary>
	/// The upward force is added once. ResetJump runs two seconds later, which limits jumping to
	/// one every two seconds.
	/// </summary>
	private void Jump(){
        AudioSource.PlayClipAtPoint(Resources.Load("SHARK JUMP") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
        GetComponent<Animation> (). CrossFade ("Jump", 0.5f);
        GetComponent<Animation>()["Jump"].speed = 0.8f;
        gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * 4500f);
		Invoke ("ResetJump", 2);
	} 

	private void MoveLeft(){
        if (!_swimSound.isPlaying)
        {
            _swimSound.Play();
        }
        transform.Rotate(new Vector3(0, -RotateSpeed * Time.deltaTime, 0));
	} 

	private void MoveRight(){
        if (!_swimSound.isPlaying)
        {
            _swimSound.Play();
        }
        transform.Rotate(new Vector3(0, RotateSpeed * Time.deltaTime, 0));

    }

    private void InputControll(Vector2 Pos)
    {
    }

 
	private void ResetJump(){
		Jumping = false;
        Attacking = false;
		JumpDir = new Vector3 (0f,0f, 0f);
	}


	/// <summary>
	/// A bullet costs 20 health and is destroyed. An ObjNoScore body is pushed along MoveDir with 6
	/// extra upward, times an integer from 50 to 69; Random.Range with int arguments excludes its
	/// maximum, so Round changes nothing.
	/// </summary>
	void OnCollisionEnter (Collision ObjBody){
        if (ObjBody.gameObject.tag == "Bullet")
        {
            Destroy(ObjBody.gameObject);
			Health-=20f;
            Debug.Log("Bullet Got hit"+Health);
			GuiTextureSizer(HealthBar,46,2.12f*Health);
        }
		if (ObjBody.gameObject.tag == "ObjNoScore") {
			
			ObjBody.rigidbody.AddForce(new Vector3(MoveDir.x,MoveDir.y+6,MoveDir.z)*Mathf.Round(Random.Range(50,70)));
			AudioSource.PlayClipAtPoint(Resources.Load("HitBox") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		}

	}
    /// <summary>
    /// The Water and Ground tags switch the two flags opposite ways. Each only fires while its flag
    /// is not yet set.
    /// </summary>
    void OnCollisionStay(Collision hit)
    {
        if (!inWater && hit.gameObject.tag == "Water")
        {
            inWater = true;
            onGround = false;
        }
        if (!onGround && hit.gameObject.tag == "Ground")
        {
            inWater = false;
            onGround = true;
        }
        if(hit.gameObject.tag=="Objects")
        {
            Debug.Log("Force added");
        }
      
    }
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "WaterTop"  && !StillInWater) 
		{
			StillInWater=true;
            Debug.Log("Still in Water");
		}
		
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "WaterTop" && StillInWater) 
		{
			StillInWater=false;
            Debug.Log("Oncomplete Ground");
		}

	
	}

	/// <summary>
	/// The splash sound plays only when the body enters the surface falling faster than 0.9 units
	/// per second.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.tag == "WaterTop")
        {
            if (GetComponent<Rigidbody>().velocity.y < -0.9f)
                AudioSource.PlayClipAtPoint(Resources.Load("SHARK BACK INTO WATER") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
        }
	}

    void OnCollisionExit(Collision _grnd)
    {
        if (_grnd.gameObject.tag == "Ground")
        {
            onGround = false;
        }
    }

    /// <summary>
    /// Pauses the game by setting timeScale to 0 while the help objects show.
    /// </summary>
    void WaitForHelp()
    {
        HelpObj.gameObject.SetActive(true);
        Time.timeScale = 0f;
    }

    void ResetSCorePop()
    {
    }

    /// <summary>
    /// Maps reference pixels to the screen: a width of 113 on a 1920-pixel screen becomes
    /// 1920*113/1280 = 169.5.
    /// </summary>
    private void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
    {
        guiTexture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }

    /// <summary>
    /// Skipped when no texture is assigned, leaving the inset unchanged.
    /// </summary>
    private void GuiTextureSizer(GUITexture guiTexture)
    {
        if (guiTexture.texture != null)
        {
            guiTexture.pixelInset = new Rect(0, 0, Screen.width * (guiTexture.texture.width / GUIPageWidth), Screen.height * (guiTexture.texture.height / GUIPageHeight));
        }
    }


}
