/*
 * Sets up Google Play in-app billing through Prime31 when the object starts, and turns purchase
 * results into PlayerPrefs unlock values. Start initializes billing, subscribes handlers to the
 * purchase and inventory events, then asks for the inventory of six product ids so that items
 * already owned are applied again. A successful purchase and every purchase returned by an
 * inventory query run the same id-to-PlayerPrefs mapping. A failed purchase starts a new inventory
 * query.
 */
using Prime31;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
  


public class AndroidInApps : MonoBehaviour {

 	/// <summary>
 	/// Assigned in Start to the instance that started most recently.
 	/// </summary>
 	public static AndroidInApps obj;

	
 	
	// Use this for initialization
	void Start () {
		
	obj = this;
	string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

    Prime31.GoogleIAB.init( publicKey );
	
	// Listen to all impotant events to be notified of puchase updates
		Prime31.GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		// Handlers are attached before queryInventory is called below, so the inventory result has
		// a subscriber when it arrives.
		Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		Prime31.GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		Prime31.GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
	
   
		  // Inventory results cover only these ids. The same list is repeated in
		  // purchaseFailedEvent, and both must stay in step.
		  string[] skus = {"com.robot.shark.attack.noads","com.robot.shark.attack.unlocklevels","com.robot.shark.attack.unlocksharks","com.robot.shark.attack.unlockrobots","com.robot.shark.attack.unlocksharksrobots","com.robot.shark.attack.unlockall"} ;    
		// get the purchase history
		   Prime31.GoogleIAB.queryInventory( skus );
	
	}
	
	
	 

		/// <summary>
		/// Each id writes fixed values rather than adding, so a repeated callback leaves the same
		/// state. For example, unlockall gives levels 5, sharks 4 and robots 4, the same as
		/// unlocklevels plus unlocksharksrobots, and an unknown id changes nothing.
		/// </summary>
		void purchaseSucceededEvent( GooglePurchase purchase )
		{
			 
			
			if(purchase.productId == "com.robot.shark.attack.noads")
			{
			PlayerPrefs.SetInt("NoAdsBuy",1);
			}
			
			if(purchase.productId == "com.robot.shark.attack.unlocklevels")
			{
			PlayerPrefs.SetInt("TotalLevelsUnlocked",5);
			}
			
			if(purchase.productId == "com.robot.shark.attack.unlocksharks")
			{
			PlayerPrefs.SetInt("TotalSharksUnlocked",4);
			}
			
			if(purchase.productId == "com.robot.shark.attack.unlockrobots")
			{
			PlayerPrefs.SetInt("TotalRobotsUnlocked",4);
			}
			
			if(purchase.productId == "com.robot.shark.attack.unlocksharksrobots")
			{
			PlayerPrefs.SetInt("TotalSharksUnlocked",4);
			PlayerPrefs.SetInt("TotalRobotsUnlocked",4);
			}
			
			if(purchase.productId == "com.robot.shark.attack.unlockall")
			{
			PlayerPrefs.SetInt("TotalLevelsUnlocked",5)	;
			PlayerPrefs.SetInt("TotalSharksUnlocked",4);
			PlayerPrefs.SetInt("TotalRobotsUnlocked",4);
			}
			




			 
		}
		
		
		
		
		
		
		/// <summary>
		/// The error text and code are not read. Querying inventory again lets
		/// queryInventorySucceededEvent apply anything already owned.
		/// </summary>
		void purchaseFailedEvent( string error, int errorCode )
		{
		 
			 
			string[] skus = {"com.robot.shark.attack.noads","com.robot.shark.attack.unlocklevels","com.robot.shark.attack.unlocksharks","com.robot.shark.attack.unlockrobots","com.robot.shark.attack.unlocksharksrobots","com.robot.shark.attack.unlockall"} ;     
			Prime31.GoogleIAB.queryInventory( skus );
		 }
		
		

		void queryInventoryFailedEvent( string error )
		{
		  }
		
		void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
		{
			Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
			Prime31.Utils.logObject( skus );
			
			// Uses the same mapping as purchaseSucceededEvent for every owned purchase. It only
			// sets values, so an empty list leaves earlier unlocks in place.
			foreach (GooglePurchase gp in purchases)
			{
			
			if(gp.productId == "com.robot.shark.attack.noads")
			{
			PlayerPrefs.SetInt("NoAdsBuy",1);
			}
			
			if(gp.productId == "com.robot.shark.attack.unlocklevels")
			{
			PlayerPrefs.SetInt("TotalLevelsUnlocked",5);
			}
			
			if(gp.productId == "com.robot.shark.attack.unlocksharks")
			{
			PlayerPrefs.SetInt("TotalSharksUnlocked",4);
			}
			
			if(gp.productId == "com.robot.shark.attack.unlockrobots")
			{
			PlayerPrefs.SetInt("TotalRobotsUnlocked",4);
			}
			
			if(gp.productId == "com.robot.shark.attack.unlocksharksrobots")
			{
			PlayerPrefs.SetInt("TotalSharksUnlocked",4);
			PlayerPrefs.SetInt("TotalRobotsUnlocked",4);
			}
			
			if(gp.productId == "com.robot.shark.attack.unlockall")
			{
			PlayerPrefs.SetInt("TotalLevelsUnlocked",5)	;
			PlayerPrefs.SetInt("TotalSharksUnlocked",4);
			PlayerPrefs.SetInt("TotalRobotsUnlocked",4);
			}
			 
			
			
			
			
			}
			
			
		}
		
	
	
}
