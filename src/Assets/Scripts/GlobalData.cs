/*
 * Holds a single shared store of game data: lookup tables parsed from "&&"-separated text files,
 * and the player's progress, which is saved to and loaded from PlayerPrefs. Sprite loaders
 * (LoadFoodSprStart, LoadFightSpr, LoadChopSpr, LoadTitleSpr) must run before the table parsers
 * that read their dictionaries. LoadTaste and LoadKingof must run before LoadAI, LoadFood and
 * LoadTitle. All tables must be filled before LoadplayerInfo, because it writes into existing
 * entries by ID. Progress is stored two ways: as strings of '0'/'1' digits, one per entry in ID
 * order from a base ID (5000 avatars, 100 titles, 10000 foods, 1000 chopsticks), and as one
 * integer key per ID. Sound, music and first-login flags are kept as small text files under the
 * persistent data path.
 */
using System.Collections.Generic;
using UnityEngine;

//全局数据
public class GlobalData
{
    /// <summary>
    /// Created on first access to Instance and then reused for the rest of the run.
    /// </summary>
    private static GlobalData m_Instance = null;//实例化唯一对象
    public static GlobalData Instance//唯一对象
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new GlobalData();
            }
            return m_Instance;
        }
    }

    //运营商类型
    public enum DeviceType
    {
        None,
        FTNN,
        Ali,//阿里
        Vivo,
        Oppo,
        Meizu,//魅族
        Mobgi,//mobgi
        QiaoBao,
    }

    /// <summary>
    /// Filled by LoadFoodSprStart with every sprite in the ingredients folder; only the first 54
    /// are copied into foodSpr.
    /// </summary>
    public Sprite[] sprites;

    /// <summary>
    /// Starts at None; no method in this class changes it.
    /// </summary>
    public DeviceType deviceType = DeviceType.None;

    /// <summary>
    /// Maps a sprite's name, read as an integer, to that sprite. LoadFood looks up an entry by the
    /// food ID with a "0" or "1" appended.
    /// </summary>
    public Dictionary<int, Sprite> m_FoodItemsMap_Dic = new Dictionary<int, Sprite>();//映射内存里面的数据

    

    public Dictionary<int, Taste> m_Taste_Dic = new Dictionary<int, Taste>();//味道信息存储

    public Dictionary<int, Title> m_Title_Dic = new Dictionary<int, Title>();//头衔信息存储

    public Dictionary<int, TitleSpr> m_Title_Spr_Dic = new Dictionary<int, TitleSpr>();//头衔资源存储

    public Dictionary<int, Food> m_Food_Dic = new Dictionary<int, Food>();//食物信息存储

    /// <summary>
    /// Avatar data keyed by ID. Save and load loops assume the IDs run without gaps from 5000 to
    /// 5000 + Count - 1.
    /// </summary>
    public Dictionary<int, PlayerThree> m_AI_Dic = new Dictionary<int, PlayerThree>();//AI信息存储

    public Dictionary<int, King_of_Food> m_king_of_Food_Dic = new Dictionary<int, King_of_Food>();

    public Dictionary<int, FightSpr> m_FightSpr_Dic = new Dictionary<int, FightSpr>();

    public Dictionary<int, ChopsticksSpr> m_ChopSpr_Dic = new Dictionary<int, ChopsticksSpr>();

    public Dictionary<int, Chopsticks> m_Chop_Dic = new Dictionary<int, Chopsticks>();

    public Dictionary<int, Reward> m_Reward_Dic = new Dictionary<int, Reward>();

    /// <summary>
    /// LoadLevel files each level into one of these nine dictionaries according to its difficulty
    /// (1 to 9).
    /// </summary>
    public Dictionary<int, Level> m_Level_Dic_1 = new Dictionary<int, Level>();
    public Dictionary<int, Level> m_Level_Dic_2 = new Dictionary<int, Level>();
    public Dictionary<int, Level> m_Level_Dic_3 = new Dictionary<int, Level>();
    public Dictionary<int, Level> m_Level_Dic_4 = new Dictionary<int, Level>();
    public Dictionary<int, Level> m_Level_Dic_5 = new Dictionary<int, Level>();
    public Dictionary<int, Level> m_Level_Dic_6 = new Dictionary<int, Level>();
    public Dictionary<int, Level> m_Level_Dic_7 = new Dictionary<int, Level>();
    public Dictionary<int, Level> m_Level_Dic_8 = new Dictionary<int, Level>();
    public Dictionary<int, Level> m_Level_Dic_9 = new Dictionary<int, Level>();

    public Dictionary<int, Rank> m_Rank_Dic = new Dictionary<int, Rank>();


    /// <summary>
    /// Keyed by row index in the RandomName file (0, 1, 2, ...), not by an ID column.
    /// </summary>
    public Dictionary<int, RandomName> m_RandomName_Dic = new Dictionary<int, RandomName>();

    public List<Sprite> foodSpr = new List<Sprite>();//食物映射资源存储

    /// <summary>
    /// Each entry is 0 or 1. SaveBattleResult writes these as a digit string and LoadplayerInfo
    /// appends them back.
    /// </summary>
    public List<int> single_FirstFive = new List<int>();//前5局单机体验对战结果

    public List<int> single_Result = new List<int>();//每局体验对战结果

    public List<string> reward_Info = new List<string>();


    public SettingsInfo m_SettingInfo;

    /// <summary>
    /// Nothing in this class reads or writes this dictionary.
    /// </summary>
    public Dictionary<int, int> eatCountSort_Dic = new Dictionary<int ,int>();

    //string对应的string本地化
    private Dictionary<string, string> m_LanMap = new Dictionary<string, string>();
    //当前语言  0 英文  1 中文 
    public int g_Language = 0;

    public int m_Music = 1;//背景音乐开关   0：关闭  1：开启

    public int m_Loud = 1;//游戏音效开关     0：关闭  1: 开启

    public string playerName = null;//玩家名字

    public int PlayerGold = 0;//玩家金币

    public int Playerintegral = 0;//玩家积分

    private string AIinfo = null;//人物解锁状态信息

    private string avatarInfo = null;//人物条件解锁状态信息

    private string Titleinfo = null;//头衔是否解锁信息

    private string Foodinfo = null;//食物是否解锁信息

    private string chopinfo = null;//筷子是否解锁信息

    /// <summary>
    /// Starts at 1000, the first chopstick ID used by LoadChopSpr and the save loops.
    /// </summary>
    public int curUsingChop = 1000;//筷子使用信息

    /// <summary>
    /// Starts at 5000, the first avatar ID used by LoadFightSpr and the save loops.
    /// </summary>
    public int curUsingAvatar = 5000;//人物使用信息

    public int curInarow = 0;//当前连胜场次

    public int maxInarow = 0;//最高连胜场次

    public int singleCount = 0;//单机体验对战次数

    public int levelInfo = 1;//剧情模式记录

    /// <summary>
    /// Rebuilt by SaveBattleResult as one digit per entry of single_Result.
    /// </summary>
    public string singleResult = null;//单机体验每场对战胜负信息

    private string single_FirstFive_Result = null;//前5局单机体验对战结果

    /// <summary>
    /// These six strings mirror the descriptions of reward IDs 500 to 505 while they are being
    /// saved or loaded.
    /// </summary>
    private string rewardInfo_500 = null;//奖励详情500

    private string rewardInfo_501 = null;//奖励详情501

    private string rewardInfo_502 = null;//奖励详情502

    private string rewardInfo_503 = null;//奖励详情503

    private string rewardInfo_504 = null;//奖励详情504

    private string rewardInfo_505 = null;//奖励详情505

    public bool isPVPUnlock = false;//联网对战模式解锁信息

    public int m_FirstLogin = 0;//是否是第一次登陆

    public int dailyAdsCount = 0;//今日免费广告

    /// <summary>
    /// Set to true by DailyAds once the daily count reaches 5.
    /// </summary>
    public bool isDailyAds = false;//冷却时间

    /// <summary>
    /// Set by DailyAds to the moment the count hit 5. It is not written to PlayerPrefs.
    /// </summary>
    private System.DateTime today;

    /// <summary>
    /// Filled from the "todayDate" key on load. SaveplayerInfo writes the current date to that key,
    /// not this field.
    /// </summary>
    public int todayDate = 0;//记录今天的日期


    /// <summary>
    /// Writes all player progress to PlayerPrefs. The unlock strings start as null, and C# treats
    /// null + 0 as "0", so each loop builds a fresh string. For example, three avatars with unlock
    /// true, false, true give AIinfo "101". Every dictionary must hold consecutive IDs from its
    /// base, or the indexer throws KeyNotFoundException. Deleting each key before writing it means
    /// nothing from an earlier save survives under these names.
    /// </summary>
    public void SaveplayerInfo()
    {
        AIinfo = null;
        Titleinfo = null;
        Foodinfo = null;
        chopinfo = null;
        avatarInfo = null;
        PlayerPrefs.DeleteKey("AIs");
        PlayerPrefs.DeleteKey("Titles");
        PlayerPrefs.DeleteKey("Foods");
        PlayerPrefs.DeleteKey("Name");
        PlayerPrefs.DeleteKey("Chops");
        PlayerPrefs.DeleteKey("Glods");
        PlayerPrefs.DeleteKey("avatarInfo");
        PlayerPrefs.DeleteKey("integrals");
        PlayerPrefs.DeleteKey("curUsingChop");
        PlayerPrefs.DeleteKey("curUsingAvatar");
        PlayerPrefs.DeleteKey("curInarow");
        PlayerPrefs.DeleteKey("maxInarow");

        PlayerPrefs.SetString("Name", playerName);
        PlayerPrefs.SetInt("Glods", PlayerGold);
        PlayerPrefs.SetInt("integrals", Playerintegral);
        PlayerPrefs.SetInt("curUsingChop", curUsingChop);
        PlayerPrefs.SetInt("curUsingAvatar", curUsingAvatar);
        PlayerPrefs.SetInt("dailyAdsCount", dailyAdsCount);
        // Stores the current date as an eight-digit integer in year, month, day order, produced by
        // the "yyyyMMdd" format string.
        PlayerPrefs.SetInt("todayDate", int.Parse(System.DateTime.Now.ToString("yyyyMMdd")));
        PlayerPrefs.SetInt("singleGame", singleCount);
        PlayerPrefs.SetInt("curInarow", curInarow);
        PlayerPrefs.SetInt("maxInarow", maxInarow);

        // PlayerPrefs has no bool type, so the flag is stored as 0 or 1 and turned back into a
        // bool in LoadplayerInfo.
        if (!isPVPUnlock)
        {
            PlayerPrefs.SetInt("PVPUnlock", 0);
        }
        else
        {
            PlayerPrefs.SetInt("PVPUnlock", 1);
        }

        // Builds two strings in the same pass: AIinfo from unlock and avatarInfo from
        // unlockCondition. Position i of each string belongs to avatar 5000 + i.
        for (int i = 5000; i < (m_AI_Dic.Count + 5000); i++)
        {
            if (m_AI_Dic[i].unlock == false)
            {
                AIinfo += 0;
            }
            else
            {
                AIinfo += 1;
            }
            if (m_AI_Dic[i].unlockCondition == false)
            {
                avatarInfo += 0;
            }
            else
            {
                avatarInfo += 1;
            }
        }
        PlayerPrefs.SetString("AIs", AIinfo);
        PlayerPrefs.SetString("avatarInfo", avatarInfo);
        // Title unlock flags go into one digit per title, with position j belonging to title 100 +
        // j.
        for (int j = 100; j < (m_Title_Dic.Count + 100); j++)
        {
            if (m_Title_Dic[j].unlock == false)
            {
                Titleinfo += 0;
            }
            else
            {
                Titleinfo += 1;
            }
        }
        PlayerPrefs.SetString("Titles", Titleinfo);
        // Food unlock flags go into one digit per food, with position k belonging to food 10000 +
        // k.
        for (int k = 10000; k < (m_Food_Dic.Count + 10000); k++)
        {
            if (m_Food_Dic[k].unlock == false)
            {
                Foodinfo += 0;
            }
            else
            {
                Foodinfo += 1;
            }
        }
        PlayerPrefs.SetString("Foods", Foodinfo);

        // Chopstick unlock flags go into one digit per chopstick, with position l belonging to
        // chopstick 1000 + l.
        for (int l = 1000; l < (m_Chop_Dic.Count + 1000); l++)
        {
            if (m_Chop_Dic[l].unlock == false)
            {
                chopinfo += 0;
            }
            else
            {
                chopinfo += 1;
            }
        }
        PlayerPrefs.SetString("Chops", chopinfo);
    }

    /// <summary>
    /// 保存已提交一次广告的次数
    /// </summary>
    public void SaveInarowAdsCount(int count)
    {
        PlayerPrefs.SetInt("InarowAdsCount", count);
    }

    /// <summary>
    /// Writes both battle-result lists as digit strings. A 0 stays '0' and any other value becomes
    /// '1', so [0, 2, 1] is saved as "011". LoadplayerInfo turns each digit back into a list entry.
    /// </summary>
    public void SaveBattleResult()
    {
        single_FirstFive_Result = null;
        singleResult = null;
        PlayerPrefs.DeleteKey("single_FirstFive_Result");

        for (int i = 0; i < single_Result.Count; i++)
        {
            if (single_Result[i] == 0)
            {
                singleResult += 0;
            }
            else
            {
                singleResult += 1;
            }
        }
        PlayerPrefs.SetString("singleResult", singleResult);
        for (int j = 0; j < single_FirstFive.Count; j++)
        {
            if (single_FirstFive[j] == 0)
            {
                single_FirstFive_Result += 0;
            }
            else
            {
                single_FirstFive_Result += 1;
            }
        }
        PlayerPrefs.SetString("single_FirstFive_Result", single_FirstFive_Result);
    }

    /// <summary>
    /// 保存关卡记录
    /// </summary>
    public void SaveLevelInfo()
    {
        // The level counter is saved separately from SaveplayerInfo and read back under the same
        // "levelinfo" key in LoadplayerInfo.
        PlayerPrefs.DeleteKey("levelinfo");
        PlayerPrefs.SetInt("levelinfo", levelInfo);
    }

    /// <summary>
    /// 保存奖励详情信息
    /// </summary>
    public void SaveReward()
    {
        rewardInfo_500 = null;
        rewardInfo_501 = null;
        rewardInfo_502 = null;
        rewardInfo_503 = null;
        rewardInfo_504 = null;
        rewardInfo_505 = null;

        PlayerPrefs.DeleteKey("rewardInfo500");
        PlayerPrefs.DeleteKey("rewardInfo501");
        PlayerPrefs.DeleteKey("rewardInfo502");
        PlayerPrefs.DeleteKey("rewardInfo503");
        PlayerPrefs.DeleteKey("rewardInfo504");
        PlayerPrefs.DeleteKey("rewardInfo505");

        rewardInfo_500 = m_Reward_Dic[500].description;
        PlayerPrefs.SetString("rewardInfo500", rewardInfo_500);
        rewardInfo_501 = m_Reward_Dic[501].description;
        PlayerPrefs.SetString("rewardInfo501", rewardInfo_501);
        rewardInfo_502 = m_Reward_Dic[502].description;
        PlayerPrefs.SetString("rewardInfo502", rewardInfo_502);
        rewardInfo_503 = m_Reward_Dic[503].description;
        PlayerPrefs.SetString("rewardInfo503", rewardInfo_503);
        rewardInfo_504 = m_Reward_Dic[504].description;
        PlayerPrefs.SetString("rewardInfo504", rewardInfo_504);
        rewardInfo_505 = m_Reward_Dic[505].description;
        PlayerPrefs.SetString("rewardInfo505", rewardInfo_505);

    }

    /// <summary>
    /// 食物节次数
    /// </summary>
    public void SaveFoodCount()
    {
        // Each key is the food ID followed by a suffix; food 10003, for example, uses
        // "10003foodCount" and "10003foodTotalCount". LoadplayerInfo reads the same keys.
        for (int i = 10000; i < (m_Food_Dic.Count + 10000); i++)
        {
            PlayerPrefs.DeleteKey(i.ToString() + "foodCount");
            PlayerPrefs.SetInt(i.ToString() + "foodCount", m_Food_Dic[i].food_Count);

            PlayerPrefs.DeleteKey(i.ToString() + "foodTotalCount");
            PlayerPrefs.SetInt(i.ToString() + "foodTotalCount", m_Food_Dic[i].food_TotalCount);
        }
    }

    /// <summary>
    /// 保存食物等级
    /// </summary>
    public void SaveFoodLevel()
    {
        // Writes one "<id>foodLevel" integer per food, walking IDs 10000 upward for Count entries.
        for (int i = 10000; i < (m_Food_Dic.Count + 10000); i++)
        {
            PlayerPrefs.DeleteKey(i.ToString() + "foodLevel");
            PlayerPrefs.SetInt(i.ToString() + "foodLevel", m_Food_Dic[i].food_Level);
        }
    }

    /// <summary>
    /// 保存食物等级当前经验
    /// </summary>
    public void SaveFoodExp()
    {
        // Writes one "<id>foodExp" integer per food, using the same ID walk as the other food
        // savers.
        for (int i = 10000; i < (m_Food_Dic.Count + 10000); i++)
        {
            PlayerPrefs.DeleteKey(i.ToString() + "foodExp");
            PlayerPrefs.SetInt(i.ToString() + "foodExp", m_Food_Dic[i].food_Exp);
 
        }
    }

    /// <summary>
    /// 保存每个头衔代表的候选人赢的次数
    /// </summary>
    public void SaveTitleCount()
    {
        // Writes each title's win count under "<id>titleCount" for IDs 100 to 100 + Count - 1.
        for (int i = 100; i < (m_Title_Dic.Count + 100); i++)
        {
            PlayerPrefs.DeleteKey(i.ToString() + "titleCount");
            PlayerPrefs.SetInt(i.ToString() + "titleCount", m_Title_Dic[i].title_WinCount);
        }
    }

    /// <summary>
    /// 保存人物当前经验
    /// </summary>
    public void SaveAvatarExp()
    {
        // Writes each avatar's experience under "<id>avatarExp" for IDs 5000 to 5000 + Count - 1.
        for (int i = 5000; i < (m_AI_Dic.Count + 5000); i++)
        {
            PlayerPrefs.DeleteKey(i.ToString() + "avatarExp");
            PlayerPrefs.SetInt(i.ToString() + "avatarExp", m_AI_Dic[i].avatar_Exp);
        }
    }

    /// <summary>
    /// 保存人物等级
    /// </summary>
    public void SaveAvatarLevel()
    {
        // Writes each avatar's level under "<id>avatarLevel". On load, a stored 0 leaves the
        // table's level unchanged.
        for (int i = 5000; i < (m_AI_Dic.Count + 5000); i++)
        {
            PlayerPrefs.DeleteKey(i.ToString() + "avatarLevel");
            PlayerPrefs.SetInt(i.ToString() + "avatarLevel", m_AI_Dic[i].avatar_Level);
        }
    }

    /// <summary>
    /// 保存每个筷子赢的次数
    /// </summary>
    public void SaveChopWinCount()
    {
        // Writes each chopstick's win count under "<id>chopWinCount" for IDs 1000 to 1000 + Count
        // - 1.
        for (int i = 1000; i < (m_Chop_Dic.Count + 1000); i++)
        {
            PlayerPrefs.DeleteKey(i.ToString() + "chopWinCount");
            PlayerPrefs.SetInt(i.ToString() + "chopWinCount", m_Chop_Dic[i].chop_WinCount);
        }
    }

    /// <summary>
    /// 加载奖励详情信息
    /// </summary>
    public void LoadRewardInfo()
    {
        rewardInfo_500 = PlayerPrefs.GetString("rewardInfo500");
        if (rewardInfo_500.Length > 0)
        {
            m_Reward_Dic[500].description = rewardInfo_500;
        }
        rewardInfo_501 = PlayerPrefs.GetString("rewardInfo501");
        if (rewardInfo_501.Length > 0)
        {
            m_Reward_Dic[501].description = rewardInfo_501;
        }
        rewardInfo_502 = PlayerPrefs.GetString("rewardInfo502");
        if (rewardInfo_502.Length > 0)
        {
            m_Reward_Dic[502].description = rewardInfo_502;
        }
        rewardInfo_503 = PlayerPrefs.GetString("rewardInfo503");
        if (rewardInfo_503.Length > 0)
        {
            m_Reward_Dic[503].description = rewardInfo_503;
        }
        rewardInfo_504 = PlayerPrefs.GetString("rewardInfo504");
        if (rewardInfo_504.Length > 0)
        {
            m_Reward_Dic[504].description = rewardInfo_504;
        }
        rewardInfo_505 = PlayerPrefs.GetString("rewardInfo505");
        if (rewardInfo_505.Length > 0)
        {
            m_Reward_Dic[505].description = rewardInfo_505;
        }
    }

    /// <summary>
    /// 加载playerInfo
    /// </summary>
    public void LoadplayerInfo()
    {
        // Missing integer keys read as 0 and missing string keys as "", so a fresh install
        // overwrites the field defaults above with zeros and empty strings.
        playerName = PlayerPrefs.GetString("Name");
        PlayerGold = PlayerPrefs.GetInt("Glods");
        Playerintegral = PlayerPrefs.GetInt("integrals");
        AIinfo = PlayerPrefs.GetString("AIs");
        Titleinfo = PlayerPrefs.GetString("Titles");
        Foodinfo = PlayerPrefs.GetString("Foods");
        chopinfo = PlayerPrefs.GetString("Chops");
        avatarInfo = PlayerPrefs.GetString("avatarInfo");
        curUsingChop = PlayerPrefs.GetInt("curUsingChop");
        curUsingAvatar = PlayerPrefs.GetInt("curUsingAvatar");
        dailyAdsCount = PlayerPrefs.GetInt("dailyAdsCount");
        curInarow = PlayerPrefs.GetInt("curInarow");
        maxInarow = PlayerPrefs.GetInt("maxInarow");
        todayDate = PlayerPrefs.GetInt("todayDate");

        singleCount = PlayerPrefs.GetInt("singleGame");
        single_FirstFive_Result = PlayerPrefs.GetString("single_FirstFive_Result");
        singleResult = PlayerPrefs.GetString("singleResult");
        levelInfo = PlayerPrefs.GetInt("levelinfo");

        // Any stored value other than 0 counts as unlocked.
        int tem_Int = PlayerPrefs.GetInt("PVPUnlock");

        if (tem_Int == 0)
        {
            isPVPUnlock = false;
        }
        else
        {
            isPVPUnlock = true;
        }

        // The first branch is empty, so a null string skips the whole restore. Empty strings take
        // the else branch: their digit loops run zero times, while the per-ID loops below still
        // run.
        if (AIinfo == null || Foodinfo == null || chopinfo == null || Titleinfo == null || single_FirstFive_Result == null || avatarInfo == null)
        {

        }
        else
        {
            // Digit i of AIinfo applies to avatar 5000 + i. For example, "101" unlocks 5000 and
            // 5002 and locks 5001. int.Parse throws if the character is not a digit, and a string
            // longer than the table gives a missing key.
            for (int i = 0; i < AIinfo.Length; i++)
            {
                int tem1 = int.Parse(AIinfo.Substring(i, 1));
                if (tem1 == 0)
                {
                    m_AI_Dic[i + 5000].unlock = false;
                }
                else
                {
                    m_AI_Dic[i + 5000].unlock = true;
                }
            }
            // Same mapping as above, but it restores unlockCondition rather than unlock.
            for (int i = 0; i < avatarInfo.Length; i++)
            {
                int tem1 = int.Parse(avatarInfo.Substring(i, 1));
                if (tem1 == 0)
                {
                    m_AI_Dic[i + 5000].unlockCondition = false;
                }
                else
                {
                    m_AI_Dic[i + 5000].unlockCondition = true;
                }
            }
            // Digit j of Titleinfo sets title 100 + j; '0' locks it and any other digit unlocks
            // it.
            for (int j = 0; j < Titleinfo.Length; j++)
            {
                int temp = int.Parse(Titleinfo.Substring(j, 1));
                if (temp == 0)
                {
                    m_Title_Dic[j + 100].unlock = false;
                }
                else
                {
                    m_Title_Dic[j + 100].unlock = true;
                }
            }
            // Digit k of Foodinfo sets food 10000 + k.
            for (int k = 0; k < Foodinfo.Length; k++)
            {
                int temp1 = int.Parse(Foodinfo.Substring(k, 1));
                if (temp1 == 0)
                {
                    m_Food_Dic[k + 10000].unlock = false;
                }
                else
                {
                    m_Food_Dic[k + 10000].unlock = true;
                }
            }
            // Digit l of chopinfo sets chopstick 1000 + l.
            for (int l = 0; l < chopinfo.Length; l++)
            {
                int temp2 = int.Parse(chopinfo.Substring(l, 1));
                if (temp2 == 0)
                {
                    m_Chop_Dic[l + 1000].unlock = false;
                }
                else
                {
                    m_Chop_Dic[l + 1000].unlock = true;
                }
            }

            // Adds one list entry per digit to whatever single_FirstFive already holds; '0' gives
            // 0 and any other digit gives 1.
            for (int i = 0; i < single_FirstFive_Result.Length; i++)
            {
                int tem2 = int.Parse(single_FirstFive_Result.Substring(i, 1));
                if (tem2 == 0)
                {
                    single_FirstFive.Add(0);
                }
                else
                {
                    single_FirstFive.Add(1);
                }
            }

            // Adds one entry per digit of singleResult to single_Result, using the same 0/1 rule.
            for (int i = 0; i < singleResult.Length; i++)
            {
                int tem3 = int.Parse(singleResult.Substring(i, 1));
                if (tem3 == 0)
                {
                    single_Result.Add(0);
                }
                else
                {
                    single_Result.Add(1);
                }
            }

            //食物节次数
            for (int i = 10000; i < (m_Food_Dic.Count + 10000); i++)
            {
                // Reads the per-food integer keys written by SaveFoodCount, SaveFoodExp and
                // SaveFoodLevel. A missing key reads as 0.
                m_Food_Dic[i].food_Count = PlayerPrefs.GetInt(i.ToString() + "foodCount");
                m_Food_Dic[i].food_TotalCount = PlayerPrefs.GetInt(i.ToString() + "foodTotalCount");
                m_Food_Dic[i].food_Exp = PlayerPrefs.GetInt(i.ToString() + "foodExp");
                m_Food_Dic[i].food_Level = PlayerPrefs.GetInt(i.ToString() + "foodLevel");
            }

            for (int i = 5000; i < (m_AI_Dic.Count + 5000); i++)
            {
                m_AI_Dic[i].avatar_Exp = PlayerPrefs.GetInt(i.ToString() + "avatarExp");
                // Only a non-zero saved level replaces the level already held by the avatar entry.
                if (PlayerPrefs.GetInt(i.ToString() + "avatarLevel") != 0)
                {
                    m_AI_Dic[i].avatar_Level = PlayerPrefs.GetInt(i.ToString() + "avatarLevel");
                }

            }

            for (int i = 1000; i < (m_Chop_Dic.Count + 1000); i++)
            {
                m_Chop_Dic[i].chop_WinCount = PlayerPrefs.GetInt(i.ToString() + "chopWinCount");
            }

            for (int i = 100; i < (m_Title_Dic.Count + 100); i++)
            {
                m_Title_Dic[i].title_WinCount = PlayerPrefs.GetInt(i.ToString() + "titleCount");
            }
            // Runs last, so reward descriptions are restored only when the unlock strings were not
            // null.
            LoadRewardInfo();
        }
    }

    public void DetectionLoad()
    {
        // Reads "Login" from the persistent file if one exists, otherwise from Resources/Settings.
        // If neither gives data, m_FirstLogin keeps its value.
        string[][] strs = GetInfoFromSetting("Login", false);
        if (strs == null)
        {
            return;
        }
        // After DetectionSave, the file holds the single line "1". A last line is not trimmed, so
        // it parses as 1.
        m_FirstLogin = int.Parse(strs[0][0]);
    }

    public void DetectionSave()
    {
        // Writes "1" to Login.txt under the persistent data path. From then on, GetInfoFromSetting
        // reads that file instead of the bundled resource.
        System.IO.File.WriteAllText(Application.persistentDataPath + "/Login.txt", "1", System.Text.Encoding.UTF8);
    }

   

    /// <summary>
    /// Raises the daily ad count by one, up to 5, and saves after each step. For example, going
    /// from 4 to 5 saves once, then sets isDailyAds and today, and saves again. At 5 or above, the
    /// call does nothing.
    /// </summary>
    public void DailyAds()
    {
        if (dailyAdsCount < 5)
        {
            dailyAdsCount += 1;
            SaveplayerInfo();

            if (dailyAdsCount == 5)
            {
                isDailyAds = true;
                today = System.DateTime.Now;
                SaveplayerInfo();
            }
        }
    }


    /// <summary>
    /// 加载食物资源
    /// </summary>
    public void LoadFoodSprStart()
    {
        // The folder must contain at least 54 sprites, or sprites[i] throws
        // IndexOutOfRangeException.
        sprites = Resources.LoadAll<Sprite>("Textures/Ingredients/");
        for (int i = 0; i < 54; i++)
        {
            // foodSpr is not cleared here, so a second call adds another 54 entries.
            foodSpr.Add(sprites[i]);
        }

        m_FoodItemsMap_Dic.Clear();

        for (int i = 0; i < foodSpr.Count; i++)//将之前加载到gameObject里面的图片重新加载过来(这样做的原因是为了减少xml里面配置图片的个数)
        {
            // Every sprite name must parse as an integer, and Add throws on a repeated name.
            // Because foodSpr is never cleared, a second call would add the same names again and
            // throw.
            m_FoodItemsMap_Dic.Add(int.Parse(foodSpr[i].name), foodSpr[i]);
        }
    }

    /// <summary>
    /// 加载人物头像
    /// </summary>
    public void LoadFightSpr()
    {
        // Loads icons for avatar IDs 5000 to 5011 from Textures/Fight/<id>. LoadAI reads this
        // dictionary by avatar ID, so every AI row's ID must be one of these twelve.
        m_FightSpr_Dic.Clear();

        for (int i = 0; i < 12; i++)
        {
            int fightId = i + 5000;
            FightSpr tFight = new FightSpr();
            // If the resource is missing, the "as Sprite" cast yields null, so the entry is still
            // added with a null icon.
            tFight.icon = Resources.Load("Textures/Fight/" + fightId, typeof(Sprite)) as Sprite;
            m_FightSpr_Dic[fightId] = tFight;
        }
    }

    /// <summary>
    /// 加载筷子资源
    /// </summary>
    public void LoadChopSpr()
    {
        // Loads two sprites for each chopstick ID from 1000 to 1007, named "<id>icon" and
        // "<id>spr".
        m_ChopSpr_Dic.Clear();

        for (int i = 0; i < 8; i++)
        {
            int chopId = i + 1000;
            ChopsticksSpr tChopspr = new ChopsticksSpr();
            tChopspr.icon = Resources.Load("Textures/Chopsticks/" + chopId + "icon", typeof(Sprite)) as Sprite;
            tChopspr.spr = Resources.Load("Textures/Chopsticks/" + chopId + "spr", typeof(Sprite)) as Sprite;
            m_ChopSpr_Dic[chopId] = tChopspr;
        }
    }

    /// <summary>
    /// 加载筷子XML
    /// </summary>
    public void LoadChop()
    {
        // Returns early without clearing when no data is found, so earlier contents stay. Each row
        // needs at least 12 "&&"-separated columns in the order read below.
        string[][] strs = GetInfoFromSetting("Chopsticks", false);
        if (strs == null)
        {
            return;
        }
        m_Chop_Dic.Clear();

        for (int i = 0; i < strs.Length; i++)
        {
            

            Chopsticks tChopsticks = new Chopsticks();
            tChopsticks.ID = int.Parse(strs[i][0]);
            tChopsticks.name_CN = strs[i][1];
            tChopsticks.name_EN = strs[i][2];
            // The ContainsKey check lets a chopstick load without a sprite entry, leaving spr
            // unset.
            if (m_ChopSpr_Dic.ContainsKey(tChopsticks.ID))
            {
                tChopsticks.spr = m_ChopSpr_Dic[tChopsticks.ID];
            }
            tChopsticks.speed = float.Parse(strs[i][3]);
            tChopsticks.pick = float.Parse(strs[i][4]);
            tChopsticks.beat = int.Parse(strs[i][5]);
            tChopsticks.fightBonus = float.Parse(strs[i][6]);
            tChopsticks.gold = int.Parse(strs[i][7]);
            tChopsticks.description_CN = strs[i][8];
            tChopsticks.description_EN = strs[i][9];
            tChopsticks.lock_integral = int.Parse(strs[i][10]);
            tChopsticks.buy_gold = int.Parse(strs[i][11]);

            // A chopstick is unlocked at start only when it needs neither points nor gold;
            // LoadplayerInfo may later override this from the saved digit string.
            if (tChopsticks.lock_integral == 0 && tChopsticks.buy_gold == 0)
            {
                tChopsticks.unlock = true;
            }
            else
            {
                tChopsticks.unlock = false;
            }
            m_Chop_Dic[tChopsticks.ID] = tChopsticks;
        }
    }

    /// <summary>
    /// 加载头衔资源
    /// </summary>
    public void LoadTitleSpr()
    {
        // Loads the background, pot and icon sprites for title IDs 100 to 102 from a sub-folder
        // per ID. LoadTitle reads this dictionary for every title row.
        m_Title_Spr_Dic.Clear();
        for (int i = 0; i < 3; i++)
        {
            int titleId = i + 100;
            TitleSpr tTitleSpr = new TitleSpr();
            tTitleSpr.background = Resources.Load("Textures/Title/" + titleId + "/background", typeof(Sprite)) as Sprite;
            tTitleSpr.pot = Resources.Load("Textures/Title/" + titleId + "/pot", typeof(Sprite)) as Sprite;
            tTitleSpr.icon = Resources.Load("Textures/Title/" + titleId + "/icon", typeof(Sprite)) as Sprite;
            m_Title_Spr_Dic[titleId] = tTitleSpr;
        }
    }

    /// <summary>
    /// 加载游戏进行时间规则
    /// </summary>
    public void LoadSettings()
    {
        // Only the first row is used, and it needs at least 18 columns in the order assigned
        // below. float.Parse and int.Parse use the current culture and throw on text they cannot
        // read.
        string[][] strs = GetInfoFromSetting("Settings", false);
        if (strs == null)
        {
            return;
        }

        m_SettingInfo.Fight_Time = float.Parse(strs[0][0]);
        m_SettingInfo.Food_Time = float.Parse(strs[0][1]);
        m_SettingInfo.GridNum = int.Parse(strs[0][2]);
        m_SettingInfo.Gold = int.Parse(strs[0][3]);
        m_SettingInfo.Difficulty = float.Parse(strs[0][4]);
        m_SettingInfo.AIspeed = float.Parse(strs[0][5]);
        m_SettingInfo.AIprobability = float.Parse(strs[0][6]);
        m_SettingInfo.Integral_Win = int.Parse(strs[0][7]);
        m_SettingInfo.Integral_Failure = int.Parse(strs[0][8]);
        m_SettingInfo.Integral_Create = int.Parse(strs[0][9]);
        m_SettingInfo.Serving_Max = int.Parse(strs[0][10]);
        m_SettingInfo.Serving_Min = int.Parse(strs[0][11]);
        m_SettingInfo.Serving_Time = float.Parse(strs[0][12]);
        m_SettingInfo.AD_gold = int.Parse(strs[0][13]);
        m_SettingInfo.win_gold = int.Parse(strs[0][14]);
        m_SettingInfo.combo1_Bonus = int.Parse(strs[0][15]);
        m_SettingInfo.combo2_Bonus = int.Parse(strs[0][16]);
        m_SettingInfo.combo3_Bonus = int.Parse(strs[0][17]);
    }

    /// <summary>
    /// 味道解析
    /// </summary>
    public void LoadTaste()
    {
        // Each row's first column is the integer key and the second is the name. A repeated ID
        // overwrites the earlier row.
        string[][] strs = GetInfoFromSetting("Taste", false);
        if (strs == null)
        {
            return;
        }
        m_Taste_Dic.Clear();

        for (int i = 0; i < strs.Length; i++)
        {
            

            Taste item = new Taste();
            item.ID = int.Parse(strs[i][0]);
            item.name = strs[i][1];

            m_Taste_Dic[item.ID] = item;
        }
    }

    public void LoadKingof()
    {
        // Reads the "Kindof" table. LoadAI and LoadFood look up column entries in the resulting
        // dictionary by ID.
        string[][] strs = GetInfoFromSetting("Kindof", false);
        if (strs == null)
        {
            return;
        }
        m_king_of_Food_Dic.Clear();

        for (int i = 0; i < strs.Length; i++)
        {
           
            King_of_Food item = new King_of_Food();
            item.ID = int.Parse(strs[i][0]);
            item.name = strs[i][1];

            m_king_of_Food_Dic[item.ID] = item;
        }
    }

    /// <summary>
    /// AI信息解析
    /// </summary>
    public void LoadAI()
    {


        // Needs LoadFightSpr, LoadTaste and LoadKingof to have run first: each row indexes their
        // dictionaries, and an unknown ID throws KeyNotFoundException. Each row must have at least
        // 29 columns (0 to 28).
        string[][] strs = GetInfoFromSetting("Fight", false);
        if (strs == null)
        {
            
            return;
        }
        m_AI_Dic.Clear();
        for (int i = 0; i < strs.Length; i++)
        {
            

            PlayerThree item = new PlayerThree();
            item.ID = int.Parse(strs[i][0]);
            item.name_CN = strs[i][1];
            item.name_EN = strs[i][2];
            item.Feed_degree = int.Parse(strs[i][3]);
            item.fightSpr = m_FightSpr_Dic[item.ID];
            item.taset = m_Taste_Dic[(int.Parse(strs[i][4]))];
            item.tasteCreate = int.Parse(strs[i][5]);
            item.kingof = m_king_of_Food_Dic[int.Parse(strs[i][6])];
            item.kindCreate = int.Parse(strs[i][7]);
            item.missSp = int.Parse(strs[i][8]);
            item.moveSpeed = float.Parse(strs[i][9]);
            item.pickSpeed = float.Parse(strs[i][10]);
            item.gold = int.Parse(strs[i][11]);
            item.description_CN = strs[i][12];
            item.description_EN = strs[i][13];
            item.integral = int.Parse(strs[i][14]);
            item.unlockGold = int.Parse(strs[i][15]);
            item.unlockFoodId = int.Parse(strs[i][16]);
            item.unlockFoodNum = int.Parse(strs[i][17]);
            item.winExp = int.Parse(strs[i][18]);
            item.loseExp = int.Parse(strs[i][19]);
            item.level_OneExp = int.Parse(strs[i][20]);
            item.level_TwoExp = int.Parse(strs[i][21]);
            item.level_ThreeExp = int.Parse(strs[i][22]);
            item.level_FourExp = int.Parse(strs[i][23]);
            item.level_FiveExp = int.Parse(strs[i][24]);
            item.level_SixExp = int.Parse(strs[i][25]);
            item.level_SevenExp = int.Parse(strs[i][26]);
            item.level_EightExp = int.Parse(strs[i][27]);
            item.level_NineExp = int.Parse(strs[i][28]);
            // An avatar needing 0 points starts fully unlocked; otherwise both flags start false
            // until LoadplayerInfo restores them.
            if (item.integral == 0)
            {
                item.unlock = true;
                item.unlockCondition = true;
            }
            else
            {
                item.unlock = false;
                item.unlockCondition = false;
            }
            m_AI_Dic[item.ID] = item;
        }
    }

    /// <summary>
    /// 食物信息解析
    /// </summary>
    public void LoadFood()
    {
        // Needs LoadFoodSprStart and LoadKingof first. Each row needs at least 19 columns.
        string[][] strs = GetInfoFromSetting("Food", false);
        if (strs == null)
        {
            return;
        }
        m_Food_Dic.Clear();

        for (int i = 0; i < strs.Length; i++)
        {
            

            Food item = new Food();
            item.ID = int.Parse(strs[i][0]);
            item.name_CN = strs[i][1];
            item.name_EN = strs[i][2];
            
            // Forms the sprite key by appending a digit to the ID. For example, food 10003 uses
            // sprite "100030" for its normal state and "100031" for its eaten state. A missing
            // sprite throws KeyNotFoundException.
            item.food_Spr_Normal = m_FoodItemsMap_Dic[int.Parse(item.ID.ToString() + "0")];
            item.food_Spr_Eat = m_FoodItemsMap_Dic[int.Parse(item.ID.ToString() + "1")];
            item.Feed_degree = int.Parse(strs[i][3]);
            item.money_Create = int.Parse(strs[i][4]);
            item.cooked_Time = int.Parse(strs[i][5]);
            item.cooked_bad_Time = int.Parse(strs[i][6]);
            item.title_ID = int.Parse(strs[i][7]);
            item.food_Rare = int.Parse(strs[i][8]);
            item.food_probability = float.Parse(strs[i][9]);
            item.ko_food = m_king_of_Food_Dic[int.Parse(strs[i][10])];
            item.money_buy = int.Parse(strs[i][11]);
            item.money_integral = int.Parse(strs[i][12]);
            item.description_CN = strs[i][13];
            item.description_EN = strs[i][14];
            item.level_OneExp = int.Parse(strs[i][16]);
            item.level_TwoExp = int.Parse(strs[i][17]);
            item.level_ThreeExp = int.Parse(strs[i][18]);
            // Column 15 must be exactly "1" to unlock; any other text, including "1" followed by
            // extra characters, leaves the food locked.
            if (strs[i][15] == "1")
            {
                item.unlock = true;
            }
            else
            {
                item.unlock = false;
            }
            m_Food_Dic[item.ID] = item;
        }
    }

    /// <summary>
    /// 头衔信息解析
    /// </summary>
    public void LoadTitle()
    {
        // Needs LoadTitleSpr and LoadTaste first, since every row looks up both dictionaries by
        // ID. Each row needs at least 17 columns.
        string[][] strs = GetInfoFromSetting("Title", false);
        if (strs == null)
        {
            return;
        }
        m_Title_Dic.Clear();

        for (int i = 0; i < strs.Length; i++)
        {
         

            Title item = new Title();
            item.ID = int.Parse(strs[i][0]);
            item.name = strs[i][1];
            item.name_EN = strs[i][2];
            item.title_Spr = m_Title_Spr_Dic[item.ID];
            item.taste = m_Taste_Dic[int.Parse(strs[i][3])];
            item.fill = float.Parse(strs[i][4]);
            item.fillChange = float.Parse(strs[i][5]);
            // Columns 6 to 11 are appended in order, adding six entries to the title's
            // advantageGrid list.
            item.advantageGrid.Add(int.Parse(strs[i][6]));
            item.advantageGrid.Add(int.Parse(strs[i][7]));
            item.advantageGrid.Add(int.Parse(strs[i][8]));
            item.advantageGrid.Add(int.Parse(strs[i][9]));
            item.advantageGrid.Add(int.Parse(strs[i][10]));
            item.advantageGrid.Add(int.Parse(strs[i][11]));
            item.description = strs[i][12];
            item.description_EN = strs[i][13];
            item.gold = int.Parse(strs[i][14]);
            item.lock_integral = int.Parse(strs[i][15]);
            item.buy_gold = int.Parse(strs[i][16]);

            // A title is unlocked at start only when both its point cost and gold price are 0.
            if (item.lock_integral == 0 && item.buy_gold == 0)
            {
                item.unlock = true;
            }
            else
            {
                item.unlock = false;
            }

            m_Title_Dic[item.ID] = item;
        }
    }

    /// <summary>
    /// 奖励详情解析
    /// </summary>
    public void LoadReward()
    {
        // Rows hold an ID and a description. SaveReward and LoadRewardInfo expect IDs 500 to 505
        // to be among them.
        string[][] strs = GetInfoFromSetting("Reward", false);
        if (strs == null)
        {
            return;
        }
        m_Reward_Dic.Clear();

        for (int i = 0; i < strs.Length; i++)
        {
            

            Reward item = new Reward();
            item.ID = int.Parse(strs[i][0]);
            item.description = strs[i][1];

            m_Reward_Dic[item.ID] = item;
        }
    }

    /// <summary>
    /// 关卡解析
    /// </summary>
    public void LoadLevel()
    {
        // Each row needs at least 16 columns. Only m_Level_Dic_1 is cleared here before rows are
        // added.
        string[][] strs = GetInfoFromSetting("Level", false);
        if (strs == null)
        {
            return;
        }
        m_Level_Dic_1.Clear();
        for (int i = 0; i < strs.Length; i++)
        {
            

            Level item = new Level();
            item.ID = int.Parse(strs[i][0]);
            item.difficulty = int.Parse(strs[i][1]);
            item.advantageRatio = float.Parse(strs[i][2]);
            item.servingCount = int.Parse(strs[i][3]);
            item.rival_ID = int.Parse(strs[i][4]);
            item.title_ID = int.Parse(strs[i][5]);
            item.chop_ID = int.Parse(strs[i][6]);
            item.chopSpeed = float.Parse(strs[i][7]);
            item.foodMoveChance = int.Parse(strs[i][8]);
            item.chopPickSpeed = float.Parse(strs[i][9]);
            item.chopPickSpeed_Offset = float.Parse(strs[i][10]);
            item.fightClick = float.Parse(strs[i][11]);
            item.fightClick_Empty = int.Parse(strs[i][12]);
            item.miss = int.Parse(strs[i][13]);
            item.spFoodCount = int.Parse(strs[i][14]);
            item.rpg_ID = int.Parse(strs[i][15]);

            // The difficulty column selects the target dictionary. For example, a row with
            // difficulty 3 goes to m_Level_Dic_3. Values outside 1 to 9 match no branch and the
            // row is not stored.
            if (item.difficulty == 1)
            {
                m_Level_Dic_1[item.ID] = item;
            }
            else if (item.difficulty == 2)
            {
                m_Level_Dic_2[item.ID] = item;
            }
            else if (item.difficulty == 3)
            {
                m_Level_Dic_3[item.ID] = item;
            }
            else if (item.difficulty == 4)
            {
                m_Level_Dic_4[item.ID] = item;
            }
            else if (item.difficulty == 5)
            {
                m_Level_Dic_5[item.ID] = item;
            }
            else if (item.difficulty == 6)
            {
                m_Level_Dic_6[item.ID] = item;
            }
            else if (item.difficulty == 7)
            {
                m_Level_Dic_7[item.ID] = item;
            }
            else if (item.difficulty == 8)
            {
                m_Level_Dic_8[item.ID] = item;
            }
            else if (item.difficulty == 9)
            {
                m_Level_Dic_9[item.ID] = item;
            }

        }
    }

    /// <summary>
    /// 段位解析
    /// </summary>
    public void LoadRank()
    {
        // Each row needs at least 8 columns, and the ID in column 0 is the key.
        string[][] strs = GetInfoFromSetting("Rank", false);
        if (strs == null)
        {
            return;
        }
        m_Rank_Dic.Clear();

        for (int i = 0; i < strs.Length; i++)
        {
            Rank item = new Rank();
            item.ID = int.Parse(strs[i][0]);
            item.name_Win_CN = strs[i][1];
            item.name_Win_EN = strs[i][2];
            item.name_Point_CN = strs[i][3];
            item.name_Point_EN = strs[i][4];
            item.winCount = int.Parse(strs[i][5]);
            item.point = int.Parse(strs[i][6]);
            item.rpg_Percent = int.Parse(strs[i][7]);

            m_Rank_Dic[item.ID] = item;
        }
    }

    /// <summary>
    /// PVP随机名字解析
    /// </summary>
    public void LoadRandomName()
    {
        // Each row needs a prefix and a suffix column. Entries are keyed by row position, so the
        // keys run 0 to Count - 1.
        string[][] strs = GetInfoFromSetting("RandomName", false);
        if (strs == null)
        {
            return;
        }
        m_RandomName_Dic.Clear();

        for (int i = 0; i < strs.Length; i++)
        {
            RandomName item = new RandomName();
            item.prefix = strs[i][0];
            item.suffix = strs[i][1];

            m_RandomName_Dic[i] = item;
        }
    }

    /// <summary>
    /// 解析各以且字段的string[][]字符串表
    /// </summary>
    /// <param name="strKey"> 字符串名 </param>
    /// <returns> 返回解析好的string[][] </returns>
    private string[][] GetInfoFromSetting(string strKey, bool Init = false)
    {
        string[] strs;

        if (!Init)
        {
            if (System.IO.File.Exists(Application.persistentDataPath + "/" + strKey + ".txt"))//从直接读取该路径
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(Application.persistentDataPath + "/" + strKey + ".txt");
                // "\n"[0] is the char '\n', so this picks the Split(params char[]) overload and
                // splits on line feeds only.
                strs = sr.ReadToEnd().Split("\n"[0]);
                sr.Close();

                // Only the persistent file is checked for an empty first line. An empty bundled
                // asset continues with one empty row.
                if (strs[0] == "")
                {
                    return null;
                }
            }
            else
            {
                TextAsset txt = Resources.Load("Settings/" + strKey, typeof(TextAsset)) as TextAsset;
                if (txt == null)
                {
                    return null;
                }
                strs = txt.text.Split("\n"[0]);
            }
        }
        else
        {
            TextAsset txt = Resources.Load("Settings/" + strKey, typeof(TextAsset)) as TextAsset;
            if (txt == null)
            {
                return null;
            }
            strs = txt.text.Split("\n"[0]);
        }

        // Removes the last character from every line except the final one, which strips the '\r'
        // of CRLF line endings. For example, "a&&b\r\nc&&d" becomes "a&&b" and "c&&d". An empty
        // line before the last would make Substring throw, and a file with LF-only endings would
        // lose real data characters.
        for (int i = 0; i < strs.Length-1; i++)
        {
            strs[i] = strs[i].Substring(0, strs[i].Length - 1);
        }
        // Takes the whole string, so the final line is kept unchanged.
        strs[strs.Length - 1] = strs[strs.Length - 1].Substring(0, strs[strs.Length-1].Length);

        string[][] strStrs;

        strStrs = new string[strs.Length][];

        for (int i = 0; i < strs.Length; i++)
        {
            // '&' has no special meaning in a regular expression, so this splits on the literal
            // "&&". "1&&x&&2.5", for example, gives ["1", "x", "2.5"].
            strStrs[i] = System.Text.RegularExpressions.Regex.Split(strs[i], "&&");
        }

        return strStrs;
    }

    /// <summary>
    /// 加载本地化文件
    /// </summary>
    public void LoadLanguageFile()
    {
        // Loads only once: after the first successful load, later calls return straight away.
        if (m_LanMap.Count > 0)
            return;

        string Language = "";
        string[] str;

        // Any of the three Chinese system languages selects the "CN" file and sets g_Language to
        // 1; every other language uses "EN".
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified ||
            Application.systemLanguage == SystemLanguage.ChineseTraditional ||
            Application.systemLanguage == SystemLanguage.Chinese)
        {
            g_Language = 1;
            Language = "CN";
        }
        else
        {
            Language = "EN";
        }

        // Reads only the bundled asset, never a persistent file. Lines are split on '\n' without
        // removing a trailing '\r'.
        TextAsset txt = Resources.Load("Settings/Translate" + Language, typeof(TextAsset)) as TextAsset;
        str = txt.text.Split("\n"[0]);
        string[][] strStrs;
        strStrs = new string[str.Length][];
        for (int i = 0; i < str.Length; i++)
        {
            strStrs[i] = System.Text.RegularExpressions.Regex.Split(str[i], "&&");
        }

        m_LanMap.Clear();
        // Column 0 of each line is the key and column 1 the translation. A line without "&&" has
        // no column 1 and throws IndexOutOfRangeException, and a repeated key keeps the last
        // line's value.
        for (int i = 0; i < str.Length; i++)
        {
            m_LanMap[strStrs[i][0]] = strStrs[i][1];
        }
    }

    /// <summary>
    /// Returns the translation for strKey, or strKey itself when it is null, empty or not in the
    /// map. This lets untranslated text pass through unchanged.
    /// </summary>
    public string GetLanContent(string strKey)
    {
        if (strKey == "" || strKey == null)
            return strKey;

        if (m_LanMap.ContainsKey(strKey))
            return m_LanMap[strKey];
        else
        {
            return strKey;
        }
    }


    /// <summary>
    /// Goes through GetInfoFromSetting, so Loud.txt written by SaveLoud takes priority over the
    /// bundled default. Its single line "0" or "1" is not trimmed, so it parses directly.
    /// </summary>
    public void LoadLoud()
    {
        string[][] strs = GetInfoFromSetting("Loud", false);
        if (strs == null)
        {
            return;
        }
        m_Loud = int.Parse(strs[0][0]);
    }

    /// <summary>
    /// Writes the number as its decimal text; 1 becomes "1". It overwrites Loud.txt, and LoadLoud
    /// reads that file on the next call.
    /// </summary>
    public void SaveLoud(int loud)
    {
        string temp = "";
        temp += loud;

        System.IO.File.WriteAllText(Application.persistentDataPath + "/Loud.txt", temp, System.Text.Encoding.UTF8);
    }



    /// <summary>
    /// Uses the same lookup order as LoadLoud: Music.txt in the persistent path first, then the
    /// Resources/Settings asset.
    /// </summary>
    public void LoadMusic()
    {
        string[][] strs = GetInfoFromSetting("Music", false);
        if (strs == null)
        {
            return;
        }
        m_Music = int.Parse(strs[0][0]);
    }

    /// <summary>
    /// Writes the music switch value as decimal text to Music.txt, replacing any earlier content,
    /// for LoadMusic to read back.
    /// </summary>
    public void SaveMusic(int music)
    {
        string temp = "";
        temp += music;

        System.IO.File.WriteAllText(Application.persistentDataPath + "/Music.txt", temp, System.Text.Encoding.UTF8);
    }
  
}
