/*
 * Inspector slot for a level: icon, scene name, required level, hidden lock flag.
 */
using UnityEngine;

[System.Serializable]
public class LevelInfo 
{
  public Texture Icon;
  public string sceneName;
  
  public int levelToUnlock;
  [HideInInspector]
  public bool Locked;
}
