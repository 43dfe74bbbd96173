/*
 * Keeps the player's coins, level and experience in PlayerPrefs and shows them on TextMesh labels
 * and an experience bar. Awake seeds defaults for a new player, loads saved values and keeps the
 * object across scenes. AddCoins and AddExperience change and save the totals, then refresh the
 * labels through UpdateUserInfo. Update moves the shown coin count, fluxCoins, up toward coins at
 * incrementMuliplier per second while a coin sound plays, and drops it at once when coins fall.
 */
using UnityEngine;

[System.Serializable]
public class PayoutInfo
{
	public int amount;
	
	public int ID;
}

[System.Serializable]
public class UserData : MonoBehaviour 
{

	public TextMesh coinText;

	public TextMesh levelText;
	public TextMesh expText;
	public SpriteRenderer expBar;

	public AudioInfo[] audioInfo;

    [HideInInspector]
	public float coins;
	[HideInInspector]
	public float fluxCoins; 
	
	[HideInInspector]
	public int level;
	[HideInInspector]
	public float experience;
	[HideInInspector]
	public float lastLevelExperience;
    [HideInInspector]
	public float experienceToLevel; 
	
	[HideInInspector]
	public int incrementMuliplier;
	
	public void Awake()
	{
		// Surviving scene loads lets Lobby find this object by the name "UserData(Clone)" instead
		// of spawning another.
		DontDestroyOnLoad(transform.gameObject);

	  // Only the Coins key is checked, so a player with saved coins keeps every other stored
	  // value.
	  if(!PlayerPrefs.HasKey("Coins"))
	  {
		//If not new player, don't initialize playerprefs
	    PlayerPrefs.SetFloat("Coins", 1000f);
		PlayerPrefs.SetInt("Level", 1);
		PlayerPrefs.SetFloat("Experience", 0f);
		PlayerPrefs.SetFloat("LastLevelExperience", 0f);
		PlayerPrefs.SetFloat("ExperienceToLevel", 1000f);
	  }
	
	  coins = PlayerPrefs.GetFloat("Coins");
	
	  level = PlayerPrefs.GetInt("Level");
	  experience = PlayerPrefs.GetFloat("Experience");
	  lastLevelExperience = PlayerPrefs.GetFloat("LastLevelExperience");
	  experienceToLevel = PlayerPrefs.GetFloat("ExperienceToLevel");
	  

	  fluxCoins = coins;

	  float expIntoLevel = experience - lastLevelExperience;
	  float expForLevel = experienceToLevel - lastLevelExperience;
	
	  // Bar width is the fraction of the current level's span times 148.5; experience 500 between
	  // 0 and 1000 gives 0.5 * 148.5 = 74.25.
	  float expAmount = expIntoLevel/expForLevel * 148.5f;	

	  expBar.transform.localScale = new Vector3(expAmount, 0.951f, 1f);

	UpdateUserInfo();

	}
	
	public void Update()
	{
		if(fluxCoins < coins)
		{

			
			// With speed 5 passed to AddCoins, the multiplier is 50, so the display climbs 50
			// coins per second.
			fluxCoins = Mathf.MoveTowards(fluxCoins, coins, incrementMuliplier * Time.deltaTime);
			coinText.text = fluxCoins.ToString("n2");
			
			if(!GetComponent<AudioSource>().isPlaying)
			{
			
			// The first audioInfo clip is assigned only when a different clip is set, and it
			// restarts whenever it stops while counting.
			if(audioInfo.Length > 0)
			  if(GetComponent<AudioSource>().clip != audioInfo[0].audioClip)
			  {
			    GetComponent<AudioSource>().clip = audioInfo[0].audioClip;
				GetComponent<AudioSource>().volume = audioInfo[0].audioVolume;
			  }
			
			GetComponent<AudioSource>().Play();
			
			}
				
		}
		
		// A drop in coins shows at once, with no countdown.
		if(fluxCoins > coins)
		{
			fluxCoins = coins;
			coinText.text = fluxCoins.ToString("n2");
		}
		
		if(fluxCoins == coins)
			if(GetComponent<AudioSource>().loop)
			  GetComponent<AudioSource>().loop = false;
	}
	
	
	public void AddCoins(float amount, bool increment, int speed)
	{
	  coins += amount;
	  // The rate is ten coins per second per unit of speed, and it is overwritten on every call.
	  incrementMuliplier = speed * 10;

	  PlayerPrefs.SetFloat("Coins", coins);
	
	// With increment false the display jumps to the new total, so Update neither counts nor plays
	// sound.
	if(!increment)
	  fluxCoins = coins;
	  
	  UpdateUserInfo();
	}
	
	public void AddExperience(float amount)
	{
		experience += amount;
		
		PlayerPrefs.SetFloat("Experience", experience);
		
	  // At most one level is gained per call, and each level doubles the threshold: 1000 becomes
	  // 2000, with 1000 as the new base.
	  if(experience >= experienceToLevel)
	  {
		level++;
		
		lastLevelExperience = experienceToLevel;
		experienceToLevel *= 2;
		
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetFloat("LastLevelExperience", lastLevelExperience);
		PlayerPrefs.SetFloat("ExperienceToLevel", experienceToLevel);
	  }
	  
	  UpdateUserInfo();
	  
	  float expIntoLevel = experience - lastLevelExperience;
	  float expForLevel = experienceToLevel - lastLevelExperience;
	
	  // After leveling at 1000, experience 1200 gives (1200 - 1000) / (2000 - 1000) * 148.5 =
	  // 29.7.
	  float expAmount = expIntoLevel/expForLevel * 148.5f;	

	  expBar.transform.localScale = new Vector3(expAmount, 0.951f, 1f);
	}

	public void UpdateUserInfo()
	{
		coinText.text = fluxCoins.ToString("n2");
		
		// Coins are saved again here, so each label refresh also persists the total.
		PlayerPrefs.SetFloat("Coins", coins);
		
		levelText.text = level.ToString();
		expText.text = experience.ToString("n0") + " / " + experienceToLevel.ToString("n0");
	}
}
