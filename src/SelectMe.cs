/*
 * Runs a selection screen for five characters, sliding the object toward one of five marker
 * transforms chosen by CurrentnIndex, which is kept in 1 to 5. Unlock state lives in the
 * PlayerPrefs keys CrocUStatus1 to CrocUStatus5, and Start forces slot 1 unlocked. CheckCrocStatus
 * refreshes the lock, price and buy button whenever the index or a flag changes. Buying spends
 * TotalScore, and clicking the character area of an unlocked slot stores its name and loads the
 * Loading scene.
 */
using UnityEngine;

public class SelectMe : MonoBehaviour {
	
	public GUITexture NextButton,PrevButton,BuyButn,Back,Store,Lock,MoneyPatch,Title,HiddenSelector;
	public Transform Pos1,Pos2,Pos3,Pos4,Pos5,Target;
	public Camera MyCamera;
	/// <summary>
	/// Static so it outlives the scene change. It holds "Croc" plus the slot number, for example
	/// Croc3, and SmooothCamera reads it in Start.
	/// </summary>
	public static string SelectedCroc;
	private int CurrentnIndex;
	public Texture2D Select,Buy;
	public GUIText MoneyAvail,PriceLable;
	
	/// <summary>
	/// Indexed by slot minus 2: slot 2 costs 1200 and slot 5 costs 5000, while slot 1 has no entry.
	/// </summary>
	private int[] CrocCost =  {1200, 2000, 3000, 5000};

	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("CrocUStatus1",1);
		GuiTextureSizer(NextButton,   57f,   50f);
		GuiTextureSizer(PrevButton,   57f,   50f);
		GuiTextureSizer(BuyButn,     168f,   61f);
		GuiTextureSizer(Back,         84f,   83f);
		GuiTextureSizer(Store,        84f,   83f);
		GuiTextureSizer(Lock,       113.4f, 135.8f);
		GuiTextureSizer(MoneyPatch,  194f,   60f);
		GuiTextureSizer(Title,       494f,   71f);
		GuiTextureSizer(HiddenSelector, 800f,512f);
		MoneyAvail.text = "$"+PlayerPrefs.GetInt("TotalScore").ToString();
		CurrentnIndex = 1;
		CheckCrocStatus(CurrentnIndex);
		MoneyAvail.fontSize = Mathf.RoundToInt(Screen.width * .03f);
		PriceLable.fontSize = Mathf.RoundToInt(Screen.width * .03f);
	}
	
	// Update is called once per frame
	void Update () {
		
		MoneyAvail.text = "$"+PlayerPrefs.GetInt("TotalScore").ToString();
		InputActions();
		
		if(CurrentnIndex<=0)
		{
			CurrentnIndex = 1;
		}
		
		if(CurrentnIndex>5)
		{
			CurrentnIndex = 5;
		}
		
		if(CurrentnIndex == 5)
		{
			NextButton.enabled = false;
		}
		else
		{
			NextButton.enabled  =true;
		}
		
		if(CurrentnIndex == 1)
		{
			PrevButton.enabled = false;
		}
		else
		{
			PrevButton.enabled  =true;
		}
		
	if(CurrentnIndex == 1)
		{
			Target = Pos1;
		}
		
		if(CurrentnIndex == 2)
		{
			Target = Pos2;
		}
		
		if(CurrentnIndex == 3)
		{
			Target = Pos3;
		}
		
		if(CurrentnIndex == 4)
		{
			Target = Pos4;
		}
		
		if(CurrentnIndex == 5)
		{
			Target = Pos5;
		}
		
		
		// Each frame moves a fraction 2*deltaTime of the remaining distance, so the motion slows
		// near the target; at 60 fps that is about 3.3% per frame.
		transform.position = Vector3.Lerp(transform.position,Target.position,2*Time.deltaTime);
	
	}
	
	void InputActions()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
					CurrentnIndex ++;	
					if(CurrentnIndex>5)
					{
						CurrentnIndex = 5;
						
					}
					CheckCrocStatus(CurrentnIndex);
					
				}
				
				if(PrevButton.GetScreenRect().Contains(Input.mousePosition))
				{
					CurrentnIndex-=1;
					if(CurrentnIndex<=0)
					{
						CurrentnIndex = 1;
						PriceLable.text = string.Empty;
					}
					else
					{
						PriceLable.text = string.Empty;
					}
					CheckCrocStatus(CurrentnIndex);
				}
				
			
			// The active check matters because CheckCrocStatus hides this button on slot 1 and on
			// unlocked slots, so the index here is 2 to 5 and the cost index is 0 to 3. For
			// example, slot 3 with TotalScore 2500 deducts 2000, leaves 500 and sets CrocUStatus3.
			if(BuyButn.GetScreenRect().Contains(Input.mousePosition)  && BuyButn.gameObject.activeInHierarchy == true)
			{
				if(PlayerPrefs.GetInt("TotalScore")>= CrocCost[CurrentnIndex-2])
				{
					PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore") - CrocCost[CurrentnIndex-2]);
					PlayerPrefs.SetInt("CrocUStatus"+CurrentnIndex,1);
					CheckCrocStatus (CurrentnIndex);
				}
				else
				{
					// The static value is set before loading, so it is still present when the Menu
					// scene starts.
					MenuHandler.InitTween = "Store"; 
					Application.LoadLevel("Menu");
				}
			}
			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("Menu");
			}
			if(HiddenSelector.GetScreenRect().Contains(Input.mousePosition))
			{
				if(PlayerPrefs.GetInt("CrocUStatus"+CurrentnIndex)!=0)
				{
					
						SelectedCroc = "Croc"+CurrentnIndex;
					Application.LoadLevel("Loading");
					
				}
				else
				{
					MenuHandler.InitTween = "Store"; 
					Application.LoadLevel("Menu");
					
				}
				}
			
			
		}	
	}
	
	/// <summary>
	/// Every caller passes CurrentnIndex, so the slot-1 test on the field matches CurIndex. Slot 1
	/// shows no lock, price or buy button even when its flag is 0.
	/// </summary>
	void CheckCrocStatus (int CurIndex)
	{
		if(PlayerPrefs.GetInt("CrocUStatus"+CurIndex)!=0)
		{
			Lock.enabled = false;
			PriceLable.text = string.Empty;
			BuyButn.gameObject.SetActive(false);
		}
		else
		{
			Lock.enabled = true;
			if(CurrentnIndex!=1)
			{
			PriceLable.text = "Cost :$"+ CrocCost[CurIndex-2].ToString();
			BuyButn.gameObject.SetActive(true);
			}
			else{
			PriceLable.text = string.Empty;	
			BuyButn.gameObject.SetActive(false);
			Lock.enabled = false;
			}
		}
		
	}
	
	void LockAllCrocs()
	{
			for(int i=1;i<=5;i++)	
			{
			PlayerPrefs.SetInt("CrocUStatus"+i,0);
			}	
	}
	
	void UnlockLockAllCrocs()
	{
		for(int i=1;i<=5;i++)	
		{
			PlayerPrefs.SetInt("CrocUStatus"+i,1);
		}
	}
	
	/// <summary>
	/// Scales a size designed for 1280x800 to the current screen; on 1920x1080, the 84x83 Back
	/// button becomes 126 by 112.05 pixels.
	/// </summary>
	void GuiTextureSizer(GUITexture guiTexture, float textureWidth,float textureHeight)
	{
		
		guiTexture.pixelInset = new Rect( 
														 0f, 
														 0f,
														  Screen.width*(textureWidth  / buildTexPageWidth),
														  Screen.height*(textureHeight / buildTexPageHeight)
														  );
 }
}
