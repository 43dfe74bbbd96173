/*
 * Checks UserData on a clone spawned from Scene's prefab. It covers a new player's default
 * profile, a saved profile read back, coins counted up over Update frames and levelling up past
 * the experience threshold. Each result is checked through PlayerPrefs and through the texts and
 * bar that the prefab wires in.
 */
using UnityEngine;
using Xunit;

public class UserDataTests : Scene
{
	[Fact]
	public void NewPlayerStartsWithTheDefaultProfile()
	{
		var user = Spawn();

		Assert.Equal(1000f, PlayerPrefs.GetFloat("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1000f, PlayerPrefs.GetFloat("ExperienceToLevel"));
		Assert.Equal(("1,000.00", "1", "0 / 1,000"), (user.coinText.text, user.levelText.text, user.expText.text));
		Assert.Equal(0f, user.expBar.transform.localScale.x);
	}

	[Fact]
	public void ReturningPlayerKeepsTheSavedProfile()
	{
		PlayerPrefs.SetFloat("Coins", 2500f);
		PlayerPrefs.SetInt("Level", 2);
		PlayerPrefs.SetFloat("Experience", 1500f);
		PlayerPrefs.SetFloat("LastLevelExperience", 1000f);
		PlayerPrefs.SetFloat("ExperienceToLevel", 2000f);

		var user = Spawn();

		Assert.Equal(("2,500.00", "2", "1,500 / 2,000"), (user.coinText.text, user.levelText.text, user.expText.text));
		// The bar follows progress within the level: (1500 − 1000) / (2000 − 1000) = 0.5, times a
		// full width of 148.5.
		Assert.Equal(500f / 1000f * 148.5f, user.expBar.transform.localScale.x);
	}

	[Fact]
	public void AddCoinsWithIncrementCountsUpOverFramesWithItsSound()
	{
		var user = Spawn();
		// The 1100 is saved at once, but the text stays at 1,000.00 until Update. One Update with
		// deltaTime 1 moves it 50 to 1,050.00 and starts the Coins clip at the prefab's 0.5
		// volume.
		user.AddCoins(100f, true, 5);
		Assert.Equal(1100f, PlayerPrefs.GetFloat("Coins"));
		Assert.Equal("1,000.00", user.coinText.text);

		Time.deltaTime = 1f;
		user.Update();
		Assert.Equal("1,050.00", user.coinText.text);
		var audio = user.GetComponent<AudioSource>();
		Assert.Equal((user.audioInfo[0].audioClip, 0.5f, true), (audio.clip, audio.volume, audio.isPlaying));
		user.Update();
		Assert.Equal("1,100.00", user.coinText.text);
	}

	[Fact]
	public void AddCoinsWithoutIncrementOrADropShowsAtOnce()
	{
		var user = Spawn();
		user.AddCoins(100f, false, 0);
		Assert.Equal("1,100.00", user.coinText.text);

		// A drop is not counted down: after one Update the text already shows 1100 − 600 = 500.00.
		user.AddCoins(-600f, true, 5);
		user.Update();
		Assert.Equal("500.00", user.coinText.text);
		Assert.Equal(500f, PlayerPrefs.GetFloat("Coins"));
	}

	[Fact]
	public void AddExperienceLevelsUpOnlyPastTheThreshold()
	{
		var user = Spawn();
		user.AddExperience(250f);
		Assert.Equal(("1", "250 / 1,000"), (user.levelText.text, user.expText.text));
		Assert.Equal(250f / 1000f * 148.5f, user.expBar.transform.localScale.x);

		// The total of 1250 passes 1000, so level 2 starts at 1000 with the next threshold at
		// 2000. The bar shows (1250 − 1000) / (2000 − 1000) = 0.25 of 148.5.
		user.AddExperience(1000f);
		Assert.Equal((2, 1000f, 2000f), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetFloat("LastLevelExperience"), PlayerPrefs.GetFloat("ExperienceToLevel")));
		Assert.Equal(("2", "1,250 / 2,000"), (user.levelText.text, user.expText.text));
		Assert.Equal(250f / 1000f * 148.5f, user.expBar.transform.localScale.x);
	}
}
