using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using System;

[System.Serializable]
[ExecuteInEditMode]
public class Lobby : MonoBehaviour {

		//***** Lobby Menu *****
  
	public GUISkin menuSkin;	//Skin for the whole GUI
	
	public GameObject userDataPrefab; //Prefab for instantiation
	
	public LevelInfo[] slotData; //Logos can be set easily from the Inspector

	public Vector2 buttonSize; //Size for the MenuLogo buttons

	public Texture lockTexture; //To display the lock texture on the locked levels
	public Vector2 lockSize; //To set it's size extended
	public Vector2 lockOffset; //To offset it if needed

	public float collectionAmount; //For how much free cash does he/she get?
	public int hoursBetweenCollection; //For how much time?

	//*** Intance Information for the Lobby ****

	int menuNumber = 0;
	
	public GameObject userData; //Instance of UserData Prefab
	
	float pageOffset;
	float pageNumber = 0f;

	long lastCollection;
	System.DateTime lastCollectionDT;
	
	public IEnumerator Start () {
		
		#region PlayerPrefSetup
		
	  // The stored value is a DateTime.ToBinary long kept as a string, since PlayerPrefs has no
	  // long type; "0" marks a first run.
	  if(!PlayerPrefs.HasKey("LastCollection"))
	    PlayerPrefs.SetString("LastCollection", "0");	
	
	  lastCollection = long.Parse(PlayerPrefs.GetString("LastCollection"));

	  if(lastCollection == 0)
	  {
		// A default DateTime is year 1, so the first collection is available at once.
	    lastCollection = new System.DateTime().ToBinary();
		PlayerPrefs.SetString("LastCollection", lastCollection.ToString());
	  }
	
	  lastCollectionDT = System.DateTime.FromBinary(lastCollection);
		
		#endregion
		
		#region UserDataSpawn		
			
		// Waits briefly before looking for an existing UserData, so one carried over from an
		// earlier scene by DontDestroyOnLoad is reused instead of duplicated.
		yield return new WaitForSeconds(0.1f);
		
		if(GameObject.Find("UserData(Clone)"))
	      userData = GameObject.Find("UserData(Clone)");
			        
		if(userData == null)
		  userData = (GameObject)Instantiate(userDataPrefab, transform.position, transform.rotation);
		
		#endregion
		
	}
	
	
	public void OnGUI () {

    	GUI.skin = menuSkin;

	 
		#region CollectionZone	
	
		if(userData)
		{
		  // Compared against DateTime.Now, so the wait follows the device clock.
		  TimeSpan timeSinceCollection = DateTime.Now - lastCollectionDT;
		
		  if(timeSinceCollection.TotalHours >= hoursBetweenCollection)
		  {
			GUI.color = Color.white;

		    if(GUI.Button(new Rect(10, Screen.height - 200, 350, 175), "<size=50>Collect</size>") )
			{
		   	  // The timestamp is saved before coins are added, so the button disappears on the
		   	  // next GUI pass.
		   	  lastCollectionDT = DateTime.Now;
		   	  lastCollection = lastCollectionDT.ToBinary();
		   	  PlayerPrefs.SetString("LastCollection", lastCollection.ToString());	
			  
		   	  userData.GetComponent<UserData>().AddCoins(collectionAmount, false, 0);
			    
		    }
		  }
		  else
		  {
			GUI.color = Color.gray;

			// A disabled-looking button that only shows the countdown; its click result is
			// ignored.
			GUI.Button(new Rect(10, Screen.height - 100, 150, 75), GetTimeStamp(timeSinceCollection) );  

		  }
	    }
		#endregion
		
		
		#region LevelButtons
		
		GUI.color = Color.white;

	  if(slotData.Length > 0)
	  {		
		
	  // The group is one button wide plus 15 spacing, so it shows one logo per page.
	  float groupWidth = ( 1 * buttonSize.x + 15); 
		
		GUI.BeginGroup(new Rect(Screen.width/2 - (groupWidth/2), Screen.height/4, groupWidth, buttonSize.y + 10), "", "Box");

		for(int i = 0; i < slotData.Length; i++ )
		{		

		// Example: with buttonSize.x 200, button 2 sits at x = 200*2+5+2*5 = 415.
		Vector2 defaultPoint = new Vector2(buttonSize.x*i+5 + i*5, 5); //The index of the icon is used as translation, plus spacer
		// Shifts every button left by a whole page, less the 5 spacer, for each page.
		float idOffset = ( ( groupWidth * pageNumber ) - ( pageNumber * 5f ) ); //Offset due to page number and spacer
		Rect buttonRect = new Rect(defaultPoint.x - idOffset, defaultPoint.y, buttonSize.x, buttonSize.y); //Scoot it over based on that
		
		if(slotData[i].Icon)
		{
		  // The click is tested first, then the unlock level; locked or "ComingSoon Logo" icons
		  // draw but do nothing.
		  if(GUI.Button(buttonRect, slotData[i].Icon) && slotData[i].levelToUnlock <= PlayerPrefs.GetInt("Level") 
			&& slotData[i].Icon.name != "ComingSoon Logo")
		    Application.LoadLevel(slotData[i].sceneName);
		
		  if(slotData[i].levelToUnlock > PlayerPrefs.GetInt("Level") && slotData[i].Icon.name != "ComingSoon Logo" )
		  {

		    GUI.Label(new Rect(defaultPoint.x - idOffset + lockOffset.x, defaultPoint.y + lockOffset.y, lockSize.x, lockSize.y),lockTexture);
			  // Shows the required level only while the pointer is over a locked button.
			  if(buttonRect.Contains(Event.current.mousePosition))
		        GUI.Label(new Rect(defaultPoint.x - idOffset, defaultPoint.y, buttonSize.x, buttonSize.y/2), "Level " + slotData[i].levelToUnlock);
		  }
		}
		
	  }
		GUI.EndGroup();
		
	  }
		
		
	    // Coins are granted only when the ad service reports the ad watched to the end.
	    if(GUI.Button(new Rect(400, Screen.height - 200, 350, 175), "<size=50>Pray for Coins</size>") )
		{
			Advertisement.Show(null, new ShowOptions { resultCallback = result => {
			if(result == ShowResult.Finished && GameObject.Find("UserData(Clone)"))
			{
		   	  userData.GetComponent<UserData>().AddCoins(collectionAmount, false, 0);
			 Debug.Log("Players get coins");
			}
			} });
		}
		
  	#endregion	
	
	}
	/// <summary>
	/// Countdown text for the wait of hoursBetweenCollection. Example: with two hours, 0h 15m 20s elapsed gives "01 : 44 : 39".
	/// </summary>
	public String GetTimeStamp(TimeSpan timeDeduction)
	{
		
		 int seconds = 59 - timeDeduction.Seconds;
		 int minutes = 59 - timeDeduction.Minutes;
		 int hour    = hoursBetweenCollection - 1 - (int)timeDeduction.TotalHours;
		
		// The hour gets at least two digits.
		String timeStamp = hour.ToString("00");
		
		if(minutes < 10)
		   timeStamp += " : 0" + minutes;
		else
		   timeStamp += " : " + minutes;
		
		if(seconds < 10)
		   timeStamp += " : 0" + seconds;
		else
		   timeStamp += " : " + seconds;
	
		return timeStamp;
	}
}
