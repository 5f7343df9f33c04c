/*
 * Declares the game's shared enumerations: board item and square kinds, game states, boosts, level
 * targets and limits, and ad and reward kinds.
 */
using UnityEngine;


public enum ItemsTypes
{
    NONE,
    VERTICAL_STRIPPED,
    HORIZONTAL_STRIPPED,
    PACKAGE,
    BOMB,
    INGREDIENT    
}

public enum SquareTypes
{
    NONE,
    EMPTY,
    BLOCK,
    WIREBLOCK,
    SOLIDBLOCK,
    DOUBLEBLOCK,
    UNDESTROYABLE,
    THRIVING
}

/// <summary>
/// Members take implicit values from zero, so Map is default(GameState), and reordering changes the
/// number of every later member.
/// </summary>
public enum GameState
{
    Map,
	PrepareGame,
    Playing,
	Highscore,
	GameOver,
	Pause,
	PreWinAnimations,
	Win,
	WaitForPopup,
    WaitAfterClose,
	BlockedGame,
    Tutorial,
    PreTutorial,
	WaitForPotion,
    PreFailed,
    RegenLevel,
    
}

/// <summary>
/// Member names double as child object names, since VideoAdsManager looks up "Image/" plus the
/// boost's ToString(), so renaming a member breaks that lookup. None is last, so default(BoostType)
/// is ExtraMoves, not None.
/// </summary>
public enum BoostType
{
	ExtraMoves,
    Packages,
    Stripes,
	ExtraTime,
    Bomb,
    Colorful_bomb,
    Hand,
    Random_color,
    None
}

public enum CombineType
{
    LShape,
    VShape
}

public enum FindSeparating
{
    NONE,
    HORIZONTAL,
    VERTICAL
}

public enum RewardedAdsType
{
    GetLifes,
    GetGems,
    GetGoOn
}

public enum StarsType
{
    Separated,
    Solid
}

public enum Target
{
    SCORE,
    COLLECT,
    INGREDIENT,
    BLOCKS
}

public enum CollectItems{
    None,
    Item1,
    Item2,
    Item3,
    Item4,
    Item5,
    Item6
}

public enum Ingredients{
	None, 
	Ingredient1,
	Ingredient2
}

public enum TranslationType{
    Teleportation,
    Walk
}
    

public enum AdType{
    AdmobInterstitial,
    ChartboostInterstitial,
    UnityAdsVideo,
    GachaReward
}

public enum LIMIT{
    MOVES,
    TIME
}
