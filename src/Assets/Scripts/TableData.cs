/*
 * Plain data records for game tables: titles, chopsticks, levels, ranks, name parts, players,
 * tastes, food categories and foods. None of them hold logic. Some records refer to others through
 * integer fields such as title_ID, chop_ID and rival_ID, and some through direct object references
 * such as taste, kingof and ko_food. Sprites are grouped in small holder classes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Title
{
    /// <summary>
    /// The ID defaults to 100 here, while every other record in this file defaults its ID to 0.
    /// </summary>
    public int ID = 100; 
    public string name;
    public string name_EN;
    public TitleSpr title_Spr;
    public Taste taste;
    public float fill = 0;
    public float fillChange = 0;
    /// <summary>
    /// The list is created empty, so callers can add to it without checking for null.
    /// </summary>
    public List<int> advantageGrid = new List<int>();
    public string description;
    public string description_EN;
    public int gold = 0;
    public int lock_integral;             
    public int buy_gold;
    /// <summary>
    /// A title starts locked. A chopsticks record, by contrast, starts with both unlock and
    /// unlockCondition true.
    /// </summary>
    public bool unlock = false;
    public int title_WinCount;
}

public class Chopsticks
{
    public int ID = 0;
    public string name_CN;
    public string name_EN;
    public ChopsticksSpr spr;
    public float speed = 0;
    public float pick = 0;
    public int beat = 0;
    public float fightBonus = 0;
    public int gold = 0;
    public string description_CN;
    public string description_EN;            
    public int lock_integral;
    public int buy_gold;
    public bool unlock = true;
    public bool unlockCondition = true;
    public int chop_WinCount;
}

public class ChopsticksSpr
{
    public Sprite icon;
    public Sprite spr;
}

public class TitleSpr
{
    public Sprite pot;
    public Sprite background;
    public Sprite icon;
}

public class FightSpr
{
    public Sprite icon;
}                                    

public class Reward
{
    public int ID;
    public string description;
}

/// <summary>
/// Tuning values for one level. Every numeric default is zero, so each value has to be filled in
/// for the level to have any effect.
/// </summary>
public class Level
{
    public int ID = 0;
    public int difficulty = 0;
    public float advantageRatio = 0;
    public int servingCount = 0;
    public int rival_ID = 0;

    public int title_ID = 0;
    public int chop_ID = 0;

    public float chopSpeed = 0;
    public int foodMoveChance = 0;
    public float chopPickSpeed = 0;
    public float chopPickSpeed_Offset = 0;
    public float fightClick = 0;
    public int fightClick_Empty = 0;

    public int miss = 0;
    public int spFoodCount = 0;

    public int rpg_ID;
}

public class Rank
{
    public int ID = 0;
    public string name_Win_CN;
    public string name_Win_EN;
    public string name_Point_CN;
    public string name_Point_EN;
    public int winCount = 0;
    public int point = 0;
    public int rpg_Percent;
}

public class RandomName
{
    public string prefix;
    public string suffix;
}

public class PlayerOne
{ 
    /// <summary>
    /// Feed_degree is a float here and in PlayerThree, but an int in Food.
    /// </summary>
    public float Feed_degree = 0;
}

public class PlayerThree
{
    public int ID = 0;
    public string name_CN;
    public string name_EN;
    public float Feed_degree = 0;
    public FightSpr fightSpr;
    /// <summary>
    /// The field is spelled taset. Renaming it would break any code that uses this name.
    /// </summary>
    public Taste taset;
    public int tasteCreate = 0;

    public King_of_Food kingof;
    public int kindCreate = 0;

    public int missSp = 0;
    public float moveSpeed = 0;
    public float pickSpeed = 0;
    public int gold = 0;
    public string description_CN;
    public string description_EN;
    public int integral = 0;

    public int unlockGold = 0;
    public int unlockFoodId = 0;
    public int unlockFoodNum = 0; 
    /// <summary>
    /// Defaults are unlock true and unlockCondition false, which is the opposite of Chopsticks'
    /// unlockCondition default.
    /// </summary>
    public bool unlock = true;
    public bool unlockCondition = false;
    public int avatar_Exp = 0;
    /// <summary>
    /// The level starts at 1 and the experience at 0, next to nine per-level experience fields that
    /// all default to 0.
    /// </summary>
    public int avatar_Level = 1;
    public int winExp = 0;
    public int loseExp = 0;
    public int level_OneExp = 0;
    public int level_TwoExp = 0;
    public int level_ThreeExp = 0;
    public int level_FourExp = 0;
    public int level_FiveExp = 0;
    public int level_SixExp = 0;
    public int level_SevenExp = 0;
    public int level_EightExp = 0;
    public int level_NineExp = 0;
}

public class Taste
{
    public int ID = 0;
    public string name;
}

public class King_of_Food
{
    public int ID = 0;                        
    public string name;
}

public class Food
{
    public int ID = 0;
    public string name_CN;
    public string name_EN;
    public Sprite food_Spr_Normal;
    public Sprite food_Spr_Eat;
    public int Feed_degree = 0;
    public int money_Create;
    public int cooked_Time;
    public int cooked_bad_Time;
    public int title_ID = 0;
    public int food_Rare = 0;
    /// <summary>
    /// A float weight, unlike the integer counts and prices beside it; it defaults to 0.
    /// </summary>
    public float food_probability = 0;
    public King_of_Food ko_food;
    public int money_buy = 0;
    public int money_integral = 0;
    public string description_CN;
    public string description_EN;
    public bool unlock = false;
    public int food_Count = 0;
    public int food_TotalCount = 0;
    public int food_Exp = 0;
    /// <summary>
    /// The level starts at 1, and there are three experience fields for levels, all zero by
    /// default.
    /// </summary>
    public int food_Level = 1;
    public int level_OneExp = 0;
    public int level_TwoExp = 0;
    public int level_ThreeExp = 0;
}
