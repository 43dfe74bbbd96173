/*
 * Drives the lobby scene under xUnit on the stubs. Started sets a Lobby up as the Inspector would
 * and runs its Start coroutine to the end. Frame feeds one GUI event to OnGUI and returns the
 * console lines it drew. The tests match those lines against expected rects and texts and read
 * coins and PlayerPrefs back. Each test begins from the empty state that Scene's constructor
 * makes.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LobbyTests : Scene
{
	// Screen 1024x768 and buttons of 200x200: the level group is 215 wide at (404.5, 192), so button i
	// sits at x 409.5 + 205 i, y 197; Collect and Pray for Coins sit at y 568, x 10 and 400.
	Lobby Started(params LevelInfo[] slotData)
	{
		Screen.width = 1024;
		Screen.height = 768;
		var lobby = new GameObject("Lobby").AddComponent<Lobby>();
		lobby.userDataPrefab = prefab;
		lobby.slotData = slotData;
		lobby.buttonSize = new Vector2(200f, 200f);
		lobby.lockTexture = new Texture { name = "Lock" };
		lobby.lockSize = new Vector2(100f, 100f);
		lobby.lockOffset = new Vector2(50f, 50f);
		lobby.collectionAmount = 500f;
		lobby.hoursBetweenCollection = 2;
		// The coroutine is stepped straight through with no waiting, so its WaitForSeconds is
		// skipped and userData is set when Started returns.
		for (var start = lobby.Start(); start.MoveNext(); ) { }
		return lobby;
	}

	string Frame(Lobby lobby, EventType type, float x, float y)
	{
		// Empties the shared console first, so the returned text holds only this frame's draw
		// lines.
		console.GetStringBuilder().Clear();
		// A fresh Event replaces the shared one each frame, so no type or mouse position left by
		// an earlier frame or by GUI groups carries over.
		Event.current = new Event { type = type, mousePosition = new Vector2(x, y) };
		lobby.OnGUI();
		return console.ToString();
	}

	static float Coins(Lobby lobby) => lobby.userData.GetComponent<UserData>().coins;

	static LevelInfo Level(string icon, string sceneName, int levelToUnlock) =>
		new LevelInfo { Icon = new Texture { name = icon }, sceneName = sceneName, levelToUnlock = levelToUnlock };

	[Fact]
	public void StartSpawnsUserDataAfterItsWaitOrReusesTheOneCarriedOver()
	{
		var lobby = new GameObject("Lobby").AddComponent<Lobby>();
		lobby.userDataPrefab = prefab;
		IEnumerator start = lobby.Start();
		// The first step yields a 0.1 s wait and has already saved LastCollection, but spawns
		// nothing; only the second step instantiates the prefab.
		Assert.True(start.MoveNext());
		Assert.Equal(0.1f, ((WaitForSeconds)start.Current).seconds);
		Assert.True(PlayerPrefs.HasKey("LastCollection"));
		Assert.Null(GameObject.Find("UserData(Clone)"));
		Assert.False(start.MoveNext());
		Assert.Same(GameObject.Find("UserData(Clone)"), lobby.userData);

		// After LoadLevel, a second Lobby's Start is expected to hand back the same UserData
		// object instead of a new clone.
		Application.LoadLevel("Lobby");
		Assert.Same(lobby.userData, Started().userData);
	}

	[Fact]
	public void CollectAddsTheAmountOnceThenShowsTheCountdown()
	{
		var lobby = Started();
		// (100, 700) lies inside Collect at x 10 to 360, y 568 to 743, so the new player's 1000
		// coins grow by collectionAmount to 1500.
		Assert.Contains("Button (10, 568, 350, 175) <size=50>Collect</size>", Frame(lobby, EventType.MouseUp, 100f, 700f));
		Assert.Equal(1500f, Coins(lobby));
		// LastCollection holds a DateTime.ToBinary value as a string, and it must be within a few
		// seconds of now.
		var saved = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("LastCollection")));
		Assert.True((DateTime.Now - saved).TotalSeconds < 5);

		// The same click now meets the countdown at a smaller rect. With two hours between
		// collections and about a second gone, the text starts 01 : 59 : 5.
		var next = Frame(lobby, EventType.MouseUp, 100f, 700f);
		Assert.DoesNotContain("Collect", next);
		Assert.Contains("Button (10, 668, 150, 75) 01 : 59 : 5", next);
		Assert.Equal(1500f, Coins(lobby));
	}

	[Fact]
	public void CountdownShowsWhatIsLeftOfTwoHoursWithTwoDigitMinutesAndSeconds()
	{
		var lobby = new GameObject("Lobby").AddComponent<Lobby>();
		lobby.hoursBetweenCollection = 2;
		// The time left is two hours minus the span and is shown one second lower: 2:00:00 −
		// 0:15:20 = 1:44:40 gives 01 : 44 : 39.
		Assert.Equal("01 : 44 : 39", lobby.GetTimeStamp(new TimeSpan(0, 15, 20)));
		Assert.Equal("00 : 09 : 04", lobby.GetTimeStamp(new TimeSpan(1, 50, 55)));
	}

	[Fact]
	public void LevelButtonsOpenOnlyUnlockedLevels()
	{
		var lobby = Started(Level("Slot1 Logo", "Slot1", 1), Level("Slot2 Logo", "Slot2", 2), Level("ComingSoon Logo", "Soon", 3));
		Application.loadedLevelName = null;

		// (700, 300) is on button 1 at x 614.5 to 814.5, which needs level 2 while the player is
		// at 1. Nothing loads, and the lock is drawn at lockOffset (50, 50).
		var overLocked = Frame(lobby, EventType.MouseUp, 700f, 300f);
		Assert.Null(Application.loadedLevelName);
		Assert.Contains("Label (664.5, 247, 100, 100) Lock", overLocked);
		Assert.Contains("Label (614.5, 197, 200, 100) Level 2", overLocked);

		// The third entry draws no lock or level label of its own; the only Label line left is
		// button 1's lock.
		var comingSoon = Frame(lobby, EventType.MouseUp, 900f, 300f);
		Assert.Null(Application.loadedLevelName);
		Assert.Equal("Label (664.5, 247, 100, 100) Lock", Assert.Single(comingSoon.Split('\n'), line => line.StartsWith("Label")).TrimEnd());

		// (500, 300) falls on button 0, which needs level 1, so its scene is loaded.
		Frame(lobby, EventType.MouseUp, 500f, 300f);
		Assert.Equal("Slot1", Application.loadedLevelName);
	}

	[Fact]
	public void PrayForCoinsAddsTheAmountOnlyForAnAdvertisementWatchedToTheEnd()
	{
		var lobby = Started();
		// A skipped ad still goes through Show, but the coins stay at 1000; only Finished adds the
		// 500.
		Advertisement.showResult = ShowResult.Skipped;
		Assert.Contains("Advertisement.Show", Frame(lobby, EventType.MouseUp, 500f, 700f));
		Assert.Equal(1000f, Coins(lobby));

		Advertisement.showResult = ShowResult.Finished;
		Frame(lobby, EventType.MouseUp, 500f, 700f);
		Assert.Equal(1500f, Coins(lobby));
	}
}
