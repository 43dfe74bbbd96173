/*
 * Inspector entries that tie a sprite button or a TextMesh display to the role it serves, chosen
 * from each class's nested FunctionType enum.
 */
using UnityEngine;


[System.Serializable]
public class ButtonInfo
{
	public GameObject sprite;
	
	public FunctionType functionType;	
	[System.Serializable]
	public enum FunctionType {Spin, DecreaseLines, IncreaseLines, DecreaseBet, IncreaseBet, PayTable, MaxBet, Settings, Lobby, ShowAds};
}

[System.Serializable]
public class DisplayInfo
{
	public TextMesh textObject;
	

	public FunctionType functionType;
	[System.Serializable]
	public enum FunctionType {LineCount, BetAmount, TotalBet, TotalWin};
}
