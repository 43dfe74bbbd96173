/*
 * Serves as the base fixture that every test class derives from. Its constructor resets the
 * PlayerPrefs file, the ad result and the static scene that the stubs share, then builds a
 * UserData prefab for Spawn or a Lobby to instantiate.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from no PlayerPrefs file, an empty scene and ads that fail, and sets a UserData prefab up as the Inspector does.</summary>
public abstract class Scene
{
	protected readonly GameObject prefab = new GameObject("UserData");
	protected readonly StringWriter console = new StringWriter();

	protected Scene()
	{
		// Fixes number formatting, so texts compare as 1,000.00 whatever the machine's culture.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		File.Delete("PlayerPrefs.txt");
		Advertisement.showResult = ShowResult.Failed;
		// The scene list is static and outlives each test, so every leftover clone is removed
		// until Find returns null.
		for (var old = GameObject.Find("UserData(Clone)"); old; old = GameObject.Find("UserData(Clone)"))
			Object.DestroyImmediate(old);
		// From here on, stub output goes to console, which LobbyTests reads back.
		System.Console.SetOut(console);
		prefab.AddComponent<AudioSource>();
		var data = prefab.AddComponent<UserData>();
		data.coinText = new GameObject("Coins").AddComponent<TextMesh>();
		data.levelText = new GameObject("Level").AddComponent<TextMesh>();
		data.expText = new GameObject("Experience").AddComponent<TextMesh>();
		data.expBar = new GameObject("Bar").AddComponent<SpriteRenderer>();
		data.audioInfo = new[] { new AudioInfo { clipName = "Coins", audioClip = new AudioClip { name = "Coins" }, audioVolume = 0.5f } };
	}

	protected UserData Spawn() =>
		((GameObject)Object.Instantiate(prefab, new Vector3(), new Quaternion())).GetComponent<UserData>();
}
