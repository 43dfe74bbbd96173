// A console host for the lobby scene: it does the engine's part (the scene as the Inspector sets it,
// Start as a coroutine, then one frame a line of standard input) on the stand-in in stubs/UnityEngine.
using System;
using System.Collections;
using UnityEngine;

Screen.width = 1024;
Screen.height = 768;

var prefab = new GameObject("UserData");
prefab.AddComponent<AudioSource>();
var profile = prefab.AddComponent<UserData>();
profile.coinText = new GameObject("Coins").AddComponent<TextMesh>();
profile.levelText = new GameObject("Level").AddComponent<TextMesh>();
profile.expText = new GameObject("Experience").AddComponent<TextMesh>();
profile.expBar = new GameObject("ExperienceBar").AddComponent<SpriteRenderer>();
profile.audioInfo = new[] { new AudioInfo { clipName = "Coins", audioClip = new AudioClip { name = "Coins" }, audioVolume = 1f } };

var lobby = new GameObject("Lobby").AddComponent<Lobby>();
lobby.userDataPrefab = prefab;
lobby.lockTexture = new Texture { name = "Lock" };
lobby.buttonSize = new Vector2(200f, 200f);
lobby.lockSize = new Vector2(100f, 100f);
lobby.lockOffset = new Vector2(50f, 50f);
lobby.collectionAmount = 500f;
lobby.hoursBetweenCollection = 2;
lobby.slotData = new[]
{
	new LevelInfo { Icon = new Texture { name = "Slot1 Logo" }, sceneName = "Slot1", levelToUnlock = 1 },
	new LevelInfo { Icon = new Texture { name = "Slot2 Logo" }, sceneName = "Slot2", levelToUnlock = 2 },
	new LevelInfo { Icon = new Texture { name = "ComingSoon Logo" } },
};

// Start runs up to its first yield at once and resumes when its WaitForSeconds has passed in game time.
IEnumerator start = lobby.Start();
float time = 0f, resumeAt = 0f;
Time.deltaTime = 0.1f;

for (string line; (line = Console.ReadLine()) != null; )
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	Event.current.type = EventType.Repaint;
	if (words.Length == 3 && (words[0] == "click" || words[0] == "move"))
	{
		Event.current.type = words[0] == "click" ? EventType.MouseUp : EventType.MouseMove;
		Event.current.mousePosition = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
	}

	if (lobby.userData)
		lobby.userData.GetComponent<UserData>().Update();
	while (start != null && time >= resumeAt)
		if (start.MoveNext())
			resumeAt = time + ((WaitForSeconds)start.Current).seconds;
		else
			start = null;
	lobby.OnGUI();
	Console.WriteLine($"coins {profile.coinText.text}, level {profile.levelText.text}, experience {profile.expText.text}, bar {profile.expBar.transform.localScale.x}");
	time += Time.deltaTime;
}
