/*
 * Inspector entry pairing a clip and name with a 0–100 volume.
 */
using UnityEngine;


[System.Serializable]
public class AudioInfo
{
	public string clipName;
	
	public AudioClip audioClip;
	
	[Range (0f, 100f)]
	public float audioVolume;
	
}
