/*
 * Serializable data holders for a slot machine: reels with their ordered slots, icon definitions
 * with a type, frequency and four graded values, paylines that name a row on each of five reels,
 * and bonus-screen objects. The classes hold no behavior. Each is marked serializable so its
 * public fields show and persist in the Unity Inspector. HideInInspector fields stay public for
 * other code to fill but are hidden there.
 */
using UnityEngine;

[System.Serializable]
public class ReelInfo
{

	public GameObject reel;

	public SlotInfo[] slotOrder;
	
	public bool spinning;
	
	[HideInInspector]
	public float targetPosition;
}

[System.Serializable]
public class SlotInfo
{
	public int ID;
	public GameObject sprite;
	
	public Vector2 size;
	public bool canAnimate;
	public bool animating;
	
	public bool collided;
}

[System.Serializable]
public class IconInfo
{
	public string Name;
	public Sprite sprite;
	
	public Sprite[] spriteAnimation;
	public float animatedFramesPerSecond;
	
	
	public IconType iconType;	
	
	[System.Serializable]
	public enum IconType { Normal, Bonus, Scatter, Wild};
	
	public Frequency frequency;
	[System.Serializable]
	public enum Frequency { MostCommon, Common, LessCommon, Rare };
	
	/// <summary>
	/// Inspector sliders cap these four values at 5, 50, 250 and 1000 respectively; nothing in this
	/// class reads them.
	/// </summary>
	[Range(0, 5)]
	public float xTwo;
	[Range(0, 50)]
	public float xThree;
	[Range(0, 250)]
	public float xFour;
	[Range(0, 1000)]
	public float xFive;
}

[System.Serializable]
public class LineInfo
{
	public LineNumbersInfo LineNumbers;
	
	public Vector3 lineBoxPosition;
	
	public GameObject lineParent;
	
	public Color thisColor;
	
	[HideInInspector]
	public float winningValue;
	[HideInInspector]
	public bool winner;
	[HideInInspector]
	public Vector3[] anchorPositions;
	
	[HideInInspector]
	public int[] lineNumbers;
	
	[HideInInspector]	
	public int winningIconID;
	
	[HideInInspector]
	public int[] winningIconIDs;
}

[System.Serializable]
public class LineNumbersInfo
{
	/// <summary>
	/// Each field picks Top, Middle or Bottom (enum values 0, 1 and 2) for one of five reels.
	/// </summary>
	public slot firstReel;
	
	public slot secondReel;
	
	public slot thirdReel;
	
	public slot forthReel;
	
	public slot fifthReel;
	
	[System.Serializable]
	public enum slot {Top, Middle, Bottom};
}

[System.Serializable]
public class LinesInfo
{
	public Texture lineBlock;
	
	public Vector2 lineBoxSize;
	
	public float lineNumberSize;
	
	public Shader lineShader;
	
	public float lineWidth;
	    
	public LineInfo[] lineInfo;
}

[System.Serializable]
public class BonusItemInfo
{
	/// <summary>
	/// The @ prefix lets the C# keyword object serve as the field name.
	/// </summary>
	public GameObject @object;
	
	[HideInInspector]	
	public float valueOpacity;
}

[System.Serializable]
public class BonusInfo
{
	public GameObject bonusText;
	
	public GameObject bonusBackground;
	
	public GameObject bonusInfoParent;
	
	public TextMesh bonusAmountText;
	
	public Camera bonusCamera;
	
	public BonusItemInfo[] bonusItemInfo;

	public float[] winningAmounts;
	
	public SpriteRenderer[] fadeObjects;
}
