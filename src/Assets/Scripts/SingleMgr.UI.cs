/*
 * Handles what happens when the player's or the rival's chopsticks grab a dish, and drives the
 * single-player UI around that. RayCastOnFood removes the eaten dish from every bookkeeping list,
 * raises the combo, adds feeding degree through DegreeBarCtrl, rolls one tip per level and credits
 * gold, then calls LevelChange once a level is flagged to change. LevelChange resets the per-level
 * state and chooses between serving the next course and ending the match. UnlockWindow unlocks
 * foods, themes and characters against the player's points and shows a popup for each theme or
 * character. SingleStartWindow and ShowGoldNumber build the start screen and the sprite-digit gold
 * counter.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class SingleMgr : MonoBehaviour
{
	#region UI交互
	/// <summary>
	/// Casts from the world origin along the chopsticks' position as a direction, since Ray
	/// normalizes it, and handles only the first collider hit. The player's chopsticks take any
	/// food-layer object; the rival's take one only when its name equals cur_food's. The food
	/// object's name is its numeric food id, so int.Parse throws on any other name.
	/// </summary>
	private void RayCastOnFood(Transform chopsticks)
	{
		Ray ray = new Ray(new Vector3(0, 0, 0), chopsticks.position);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit))
		{
			// Player branch. Emotions, degree, gold and particle here all use the player's avatar,
			// myDegreeBar and player_Degree.
			if (chopsticks == iTems_One)
			{
				if (hit.collider.gameObject.layer == m_FoodLayer)
				{
					int curFoodId = int.Parse(hit.collider.gameObject.name);
					chopsticks.transform.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[curFoodId].food_Spr_Eat;

					// Only a dish with a visual child is hidden and purged from the lists. The
					// chopsticks copy its rotation and its sprite is cleared before the child is
					// destroyed below.
					if (hit.collider.gameObject.transform.childCount != 0)
					{
						chopsticks.transform.eulerAngles = hit.collider.gameObject.transform.GetChild(0).eulerAngles;
						hit.collider.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = null;
						hit.collider.gameObject.SetActive(false);
						// Bookkeeping entries are matched by localPosition, not by reference, so
						// any entry at the eaten dish's spot counts as this dish.
						for (int k = 0; k < currentFood_Num.Count; k++)
						{
							if (m_foodItem[currentFood_Num[k]].localPosition == hit.collider.transform.localPosition)
							{
								currentFood_Num.Remove(currentFood_Num[k]);
							}
						}
						for (int k = 0; k < foodOne.Count; k++)
						{
							if (foodOne[k].localPosition == hit.collider.transform.localPosition)
							{
								foodOne.Remove(foodOne[k]);
							}
						}
						for (int k = 0; k < foodTwo.Count; k++)
						{
							if (foodTwo[k].localPosition == hit.collider.transform.localPosition)
							{
								foodTwo.Remove(foodTwo[k]);
							}
						}
						if (foodSp != null)
						{
							if (foodSp.localPosition == hit.collider.transform.localPosition)
							{
								foodSp = null;
							}
						}
					}
					prefer_Food.Remove(hit.collider.gameObject.transform);
					currentFood.Remove(hit.collider.gameObject.transform);

					// Re-shows whatever miss marker sits at the same localPosition as the eaten
					// dish.
					for (int k = 0; k < m_MissItem.Count; k++)
					{
						if (m_MissItem[k].localPosition == hit.collider.gameObject.transform.localPosition)
						{
							m_MissItem[k].gameObject.SetActive(true);
						}
					}

					if (hit.collider.gameObject.transform.childCount != 0)
					{
						GameObject.Destroy(hit.collider.gameObject.transform.GetChild(0).gameObject);
					}
					// SetNativeSize is called after the eat sprite is assigned, so the chopsticks
					// take that sprite's size.
					chopsticks.transform.GetComponent<Image>().SetNativeSize();
					chopsticks.transform.GetComponent<Image>().enabled = true;

					now_One = true;
					fight = false;

					// The combo is capped at 5 and the popup appears only from the third grab on.
					// Turning the object off and on restarts its animation, and combo_Spr is
					// indexed by the combo (3 to 5), so it needs at least six entries.
					if (combo_One < 5)
					{
						combo_One++;
						if (combo_One > 2)
						{
							comboOne.gameObject.SetActive(false);
							comboOne.gameObject.SetActive(true);
							comboOne.GetComponent<Animator>().SetTrigger("Combo");
							m_AudioMgr.PlayDynamicAudioByName(MusicType.Combo);
							comboOne.Find("Image").GetComponent<Image>().sprite = combo_Spr[combo_One];
						}
						else
						{
							comboOne.gameObject.SetActive(false);
						}
					}

					now_food_One = int.Parse(hit.collider.gameObject.name);
					// If the food's kind matches the player's avatar, the player looks happy. If
					// it matches the rival's kind, the rival looks angry at losing it.
					if (GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)
					{
						EmotionMy(kaixinMy);
					}
					if (fight_Dic[ChopsticksTwo].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)
					{
						Emotion(shengqi);
					}
					// Food ids 10023 to 10026 add no degree and leave the bar untouched. Every
					// other id adds its Feed_degree plus ComboValue, plus tasteCreate when the
					// avatar's taste matches the current theme and kindCreate when its kind
					// matches the food. Example: Feed_degree 10, tasteCreate 5, kindCreate 3,
					// taste match, no kind match gives 15 plus ComboValue(combo_One).
					switch (curFoodId)
					{
						case 10023:
							break;
						case 10024:
							break;
						case 10025:
							break;
						case 10026:
							break;
						default:
							if (GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].taset == title_Dic[0].taste)
							{
								if (GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)
								{
									player_Degree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].tasteCreate + GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kindCreate + ComboValue(combo_One);
								}
								else
								{
									player_Degree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].tasteCreate + ComboValue(combo_One);
								}
							}
							else
							{
								if (GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kingof == GlobalData.Instance.m_Food_Dic[now_food_One].ko_food)
								{
									player_Degree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kindCreate + ComboValue(combo_One);
								}
								else
								{
									player_Degree += GlobalData.Instance.m_Food_Dic[now_food_One].Feed_degree + ComboValue(combo_One);
								}
							}
							DegreeBarCtrl(myDegreeBar, player_Degree);
							break;
					}

					// Reads the slider value that DegreeBarCtrl just set, so 0.9 means 90% of the
					// avatar's target degree.
					if (myDegreeBar.value >= 0.9f)
					{
						EmotionMy(deyiMy);
					}

					//随缘积分提示
					if (isGetTipChance == false)
					{
						// The one tip roll per level is spent only on foods other than 10025.
						// Random.Range(0, 100) returns 0 to 99, so 0 to 49 shows nothing, 50 to 74
						// spawns the Wen tip and 75 to 99 the ChaoWen tip, each 25%. The flag is
						// set even when nothing shows.
						if (curFoodId != 10025)
						{
							int chance = UnityEngine.Random.Range(0, 100);
							isGetTipChance = true;
							if (chance >= 50 && chance < 75)
							{
								Transform wenCur = m_PoolMgr.SpawnWen("Single");
								wenCur.transform.localScale = Vector3.one;
								wenCur.transform.localPosition = hit.collider.transform.localPosition;
								wenCur.gameObject.SetActive(true);
							}
							else if (chance >= 75 && chance < 100)
							{
								Transform wenCur = m_PoolMgr.SpawnChaoWen("Single");
								wenCur.transform.localScale = Vector3.one;
								wenCur.transform.localPosition = hit.collider.transform.localPosition;
								wenCur.gameObject.SetActive(true);
							}
						}
					}

					// Only the player's grabs earn gold, added to both the win and fail totals.
					// addGold takes the win total and the tween state starts the gold animation.
					level_gold_win += GlobalData.Instance.m_Food_Dic[now_food_One].money_Create;
					addGold = level_gold_win;
					goldAddtweenCtrl = GoldAddTweenCtrl.startTween;
					level_gold_fail += GlobalData.Instance.m_Food_Dic[now_food_One].money_Create;

					// The effect sits at the dish's local x/y with z fixed at -30. Stop before
					// Play restarts it from the beginning even if it is still running.
					particle_NowOne.transform.localPosition = new Vector3(hit.collider.transform.localPosition.x, hit.collider.transform.localPosition.y, -30);
					particle_NowOne.gameObject.SetActive(true);
					particle_NowOne.transform.GetComponent<ParticleSystem>().Stop();
					particle_NowOne.transform.GetComponent<ParticleSystem>().Play();
				}
			}

			// Rival branch. It mirrors the player's, but uses fight_Dic[ChopsticksTwo] for kind,
			// taste and target degree, and earns no gold.
			if (chopsticks == iTems_Two)
			{
				if (hit.collider.gameObject.layer == m_FoodLayer && hit.collider.gameObject.name == cur_food.name)
				{
					int curFoodId = int.Parse(hit.collider.gameObject.name);
					chopsticks.transform.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[curFoodId].food_Spr_Eat;

					if (hit.collider.gameObject.transform.childCount != 0)
					{
						chopsticks.transform.eulerAngles = hit.collider.gameObject.transform.GetChild(0).eulerAngles;
						hit.collider.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = null;
						hit.collider.gameObject.SetActive(false);
						for (int k = 0; k < currentFood_Num.Count; k++)
						{
							if (m_foodItem[currentFood_Num[k]].localPosition == hit.collider.transform.localPosition)
							{
								currentFood_Num.Remove(currentFood_Num[k]);
							}
						}
						for (int k = 0; k < foodOne.Count; k++)
						{
							if (foodOne[k].localPosition == hit.collider.transform.localPosition)
							{
								foodOne.Remove(foodOne[k]);
							}
						}
						for (int k = 0; k < foodTwo.Count; k++)
						{
							if (foodTwo[k].localPosition == hit.collider.transform.localPosition)
							{
								foodTwo.Remove(foodTwo[k]);
							}
						}
						if (foodSp != null)
						{
							if (foodSp.localPosition == hit.collider.transform.localPosition)
							{
								foodSp = null;
							}
						}
					}
					prefer_Food.Remove(hit.collider.gameObject.transform);
					currentFood.Remove(hit.collider.gameObject.transform);

					for (int k = 0; k < m_MissItem.Count; k++)
					{
						if (m_MissItem[k].localPosition == hit.collider.gameObject.transform.localPosition)
						{
							m_MissItem[k].gameObject.SetActive(true);
						}
					}

					if (hit.collider.gameObject.transform.childCount != 0)
					{
						GameObject.Destroy(hit.collider.gameObject.transform.GetChild(0).gameObject);
					}
					chopsticks.transform.GetComponent<Image>().SetNativeSize();
					chopsticks.transform.GetComponent<Image>().enabled = true;

					now_Two = true;
					fight = false;

					if (combo_Two < 5)
					{
						combo_Two++;
						if (combo_Two > 2)
						{
							comboTwo.gameObject.SetActive(false);
							comboTwo.gameObject.SetActive(true);
							comboTwo.GetComponent<Animator>().SetTrigger("Combo");
							m_AudioMgr.PlayDynamicAudioByName(MusicType.Combo);
							comboTwo.Find("Image").GetComponent<Image>().sprite = combo_Spr[combo_Two];
						}
						else
						{
							comboTwo.gameObject.SetActive(false);
						}
					}

					now_food_Two = int.Parse(hit.collider.gameObject.name);
					// Emotions are reversed from the player branch: the rival is happy on its own
					// kind and the player angry on the player's kind.
					if (fight_Dic[ChopsticksTwo].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)
					{
						Emotion(kaixin);
					}
					if (GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)
					{
						EmotionMy(shengqiMy);
					}
					// Same degree formula as the player's, built from the rival's tasteCreate,
					// kindCreate and combo_Two, and shown on rivalDegreeBar.
					switch (curFoodId)
					{
						case 10023:
							break;
						case 10024:
							break;
						case 10025:
							break;
						case 10026:
							break;
						default:
							if (fight_Dic[ChopsticksTwo].taset == title_Dic[0].taste)
							{
								if (fight_Dic[ChopsticksTwo].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)
								{
									AI_Degree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + fight_Dic[ChopsticksTwo].tasteCreate + fight_Dic[ChopsticksTwo].kindCreate + ComboValue(combo_Two);
								}
								else
								{
									AI_Degree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + fight_Dic[ChopsticksTwo].tasteCreate + ComboValue(combo_Two);
								}
							}
							else
							{
								if (fight_Dic[ChopsticksTwo].kingof == GlobalData.Instance.m_Food_Dic[now_food_Two].ko_food)
								{
									AI_Degree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + fight_Dic[ChopsticksTwo].kindCreate + ComboValue(combo_Two);
								}
								else
								{
									AI_Degree += GlobalData.Instance.m_Food_Dic[now_food_Two].Feed_degree + ComboValue(combo_Two);
								}
							}
							DegreeBarCtrl(rivalDegreeBar, AI_Degree);
							break;
					}

					if (rivalDegreeBar.value >= 0.9f)
					{
						Emotion(deyi);
					}

					//随缘积分提示
					if (isGetTipChance == false)
					{
						// Unlike the player branch, the tip roll here has no food-id exception.
						int chance = UnityEngine.Random.Range(0, 100);
						isGetTipChance = true;
						if (chance >= 50 && chance < 75)
						{
							Transform wenCur = m_PoolMgr.SpawnWen("Single");
							wenCur.transform.localScale = Vector3.one;
							wenCur.transform.localPosition = hit.collider.transform.localPosition;
							wenCur.gameObject.SetActive(true);
						}
						else if (chance >= 75 && chance < 100)
						{
							Transform wenCur = m_PoolMgr.SpawnChaoWen("Single");
							wenCur.transform.localScale = Vector3.one;
							wenCur.transform.localPosition = hit.collider.transform.localPosition;
							wenCur.gameObject.SetActive(true);
						}
					}

					// The rival's effect uses the chopsticks' world position, pulled 3 units
					// toward negative z, rather than the dish's local position.
					particle_NowTwo.transform.position = new Vector3(iTems_Two.position.x, iTems_Two.position.y, iTems_Two.position.z - 3);
					particle_NowTwo.gameObject.SetActive(true);
					particle_NowTwo.transform.GetComponent<ParticleSystem>().Stop();
					particle_NowTwo.transform.GetComponent<ParticleSystem>().Play();

					// Flags the rival's chopsticks to loosen once the grab is done.
					isLoosenTwoChop = true;
				}
			}

			// Checked after every raycast that hits anything, so LevelChange gets a chance to run
			// after each grab.
			if (isLevelChange)
				LevelChange();
		}
	}

	/// <summary>
	/// Acts only once no dish is on the table or still cooking. Until then, repeated calls do
	/// nothing and isLevelChange stays set.
	/// </summary>
	private void LevelChange()
	{
		if (currentFood.Count == 0 && curCookFood.Count == 0)
		{
			isGetDis = true;

			isHit = true;
			m_AudioMgr.StopBattleCurrentMusic();

			lvRival.gameObject.SetActive(false);
			heiRival.gameObject.SetActive(false);
			lvMy.gameObject.SetActive(false);
			heiMy.gameObject.SetActive(false);
			kinpika.gameObject.SetActive(false);

			// Puts all three cook managers in cookOver and clears the combos and the per-level tip
			// roll, so the next level starts fresh.
			isLevelChange = false;
			foodOneCookMgr = FoodOneCookMgr.cookOver;
			foodTwoCookMgr = FoodTwoCookMgr.cookOver;
			foodSpCookMgr = FoodSpCookMgr.cookOver;
			missTip = false;
			isGetTipChance = false;
			combo_One = 0;
			combo_Two = 0;
			currentLevel++;
			DestroyFoodPrefabs();
			DestroyMoveFoodPrefabs();
			if (menuFood.Count > 2)
			{
				if (myDegreeBar.value < 1 && rivalDegreeBar.value < 1)
				{
					isServing = true;
					moveFood_Trans = null;
					m_AudioMgr.PlayDynamicAudioByName(MusicType.Serving);
					m_AudioMgr.PlayDynamicAudioByName(MusicType.Hot);
					servingMgr = ServingMgr.start;
				}
			}
			else
			{
				if (menuFood.Count <= 2)
				{
					todoOther = true;
					winOne = true;
				}
			}
		}
	}

	/// <summary>
	/// Looks up each table by consecutive keys from a fixed base (10000 for foods, 100 for themes,
	/// 5000 for characters) up to base plus Count minus 1. The keys must be contiguous, or the
	/// lookup throws KeyNotFoundException.
	/// </summary>
	public void UnlockWindow(int curPlayerIntegral)
	{
		for (int i = 10000; i < GlobalData.Instance.m_Food_Dic.Count + 10000; i++)
		{
			// Food unlocks are silent. Any food whose money_integral the points reach is marked
			// unlocked and saved.
			if (GlobalData.Instance.m_Food_Dic[i].unlock == false)
			{
				if (curPlayerIntegral >= GlobalData.Instance.m_Food_Dic[i].money_integral)
				{
					GlobalData.Instance.m_Food_Dic[i].unlock = true;
					GlobalData.Instance.SaveplayerInfo();
					GlobalData.Instance.SaveplayerInfo();
				}
			}
		}

		//解锁背景相关信息调用
		for (int i = 100; i < GlobalData.Instance.m_Title_Dic.Count + 100; i++)
		{
			if (GlobalData.Instance.m_Title_Dic[i].unlock == false)
			{
				if (curPlayerIntegral >= GlobalData.Instance.m_Title_Dic[i].lock_integral)
				{
					GlobalData.Instance.m_Title_Dic[i].unlock = true;
					// Each unlocked theme gets its own popup instance. SetAsLastSibling draws it
					// above earlier siblings, so several unlocks in one call stack newest on top.
					GameObject prefabBack = GameObject.Instantiate(unlockWindow, parent_Unlock);
					prefabBack.transform.localPosition = Vector3.zero;
					prefabBack.transform.localScale = Vector3.one;
					prefabBack.transform.Find("ImageBack").gameObject.SetActive(false);
					prefabBack.transform.Find("ImageFront").gameObject.SetActive(false);
					// UnlockWin_Txt and UnlockWin_Img are overwritten for every popup and end up
					// pointing at the last one built.
					UnlockWin_Txt = prefabBack.transform.Find("TitleText").GetComponent<Text>();
					UnlockWin_Img = prefabBack.transform.Find("IntroImage").GetComponent<Image>();
					// The same value fills both sides of the label: a lock_integral of 500 shows
					// "500/500". The message reads "new theme unlocked".
					UnlockWin_Txt.text = string.Format("{0}/{0}", GlobalData.Instance.m_Title_Dic[i].lock_integral);
					UnlockWin_Img.sprite = GlobalData.Instance.m_Title_Dic[i].title_Spr.pot;
					prefabBack.transform.Find("ConditionImage").GetComponent<Image>().sprite = point;
					prefabBack.transform.Find("UnlockText").GetComponent<Text>().text = "已解锁新主题";
					UnlockWin_Img.preserveAspect = true;
					prefabBack.SetActive(true);
					prefabBack.transform.SetAsLastSibling();
					GlobalData.Instance.SaveplayerInfo();
				}
			}
		}

		//解锁角色相关信息调用
		for (int i = 5000; i < GlobalData.Instance.m_AI_Dic.Count + 5000; i++)
		{
			// Key 5011 is never checked or unlocked here.
			if (i == 5011)
				continue;

			if (GlobalData.Instance.m_AI_Dic[i].unlockCondition == false)
			{
				// An unlockFoodId of 0 means the character unlocks by points. Any other id means
				// it unlocks once that food's food_TotalCount reaches unlockFoodNum, and the popup
				// then shows that food's sprite as the condition.
				if (GlobalData.Instance.m_AI_Dic[i].unlockFoodId == 0)
				{
					if (curPlayerIntegral >= GlobalData.Instance.m_AI_Dic[i].integral)
					{
						GlobalData.Instance.m_AI_Dic[i].unlockCondition = true;
						GameObject prefabBack = GameObject.Instantiate(unlockWindow, parent_Unlock);
						prefabBack.transform.localPosition = Vector3.zero;
						prefabBack.transform.localScale = Vector3.one;
						UnlockWin_Txt = prefabBack.transform.Find("TitleText").GetComponent<Text>();
						UnlockWin_Img = prefabBack.transform.Find("IntroImage").GetComponent<Image>();
						UnlockWin_Txt.text = string.Format("{0}/{0}", GlobalData.Instance.m_AI_Dic[i].integral);
						UnlockWin_Img.sprite = GlobalData.Instance.m_AI_Dic[i].fightSpr.icon;
						prefabBack.transform.Find("ConditionImage").GetComponent<Image>().sprite = point;
						prefabBack.transform.Find("UnlockText").GetComponent<Text>().text = "可在角色图鉴解锁并使用新角色";
						prefabBack.SetActive(true);
						prefabBack.transform.SetAsLastSibling();
					}
				}
				else
				{
					if (GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[i].unlockFoodId].food_TotalCount >= GlobalData.Instance.m_AI_Dic[i].unlockFoodNum)
					{
						GlobalData.Instance.m_AI_Dic[i].unlockCondition = true;
						GameObject prefabBack = GameObject.Instantiate(unlockWindow, parent_Unlock);
						prefabBack.transform.localPosition = Vector3.zero;
						prefabBack.transform.localScale = Vector3.one;
						UnlockWin_Txt = prefabBack.transform.Find("TitleText").GetComponent<Text>();
						UnlockWin_Img = prefabBack.transform.Find("IntroImage").GetComponent<Image>();
						UnlockWin_Txt.text = string.Format("{0}/{0}", GlobalData.Instance.m_AI_Dic[i].unlockFoodNum);
						UnlockWin_Img.sprite = GlobalData.Instance.m_AI_Dic[i].fightSpr.icon;
						prefabBack.transform.Find("ConditionImage").GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[i].unlockFoodId].food_Spr_Normal;
						prefabBack.transform.Find("UnlockText").GetComponent<Text>().text = "可在角色图鉴解锁并使用新角色";
						prefabBack.SetActive(true);
						prefabBack.transform.SetAsLastSibling();
					}
				}
				// Saves once for every character still locked at the start of the check, whether
				// or not it unlocked this time.
				GlobalData.Instance.SaveplayerInfo();
			}
		}
	}

	/// <summary>
	/// Removes duplicate menu ids before building the start screen, then appends each food's
	/// Chinese name to the existing menu text. startMenu_EatCount gets one food_Count per menu
	/// entry, in the same order.
	/// </summary>
	private void SingleStartWindow()
	{
		todoOther = true;
		removeSame();
		singleStartTheme_Txt.text = title_Dic[0].name;
		for (int i = 0; i < startMenu.Count; i++)
		{
			singleStartMenu_Txt.text += GlobalData.Instance.m_Food_Dic[startMenu[i]].name_CN + " ";
			startMenu_EatCount.Add(GlobalData.Instance.m_Food_Dic[startMenu[i]].food_Count);
		}
		singleStartRival_Img.sprite = blueAvatar.sprite;
		singleStartRival_Img.preserveAspect = true;
		// Labels read highest win streak, win rate and overall points. They take
		// GetRandomRivalInfo indices 0, 2 and 1 in that order.
		singleStartRival_Txt.text = string.Format("最高连胜:{0}\n胜率:{1}%\n综合积分:{2}", GetRandomRivalInfo(GlobalData.Instance.levelInfo, 0), GetRandomRivalInfo(GlobalData.Instance.levelInfo, 2), GetRandomRivalInfo(GlobalData.Instance.levelInfo, 1));
		singleStartRivalName_Txt.text = blueName.text;

		// The pause button is greyed and its Button disabled while the start window is shown.
		pause.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
		pause.GetComponent<Button>().enabled = false;
		m_UI.gameObject.SetActive(true);
		m_singleStartWindow.gameObject.SetActive(true);
		countdown.gameObject.SetActive(true);
		singleStartBackground.gameObject.SetActive(true);
	}

	/// <summary>
	/// Keeps the first occurrence of each id in order. The inner loop runs backward so RemoveAt
	/// never shifts an index still to be visited. Example: [3,5,3,3] becomes [3,5].
	/// </summary>
	void removeSame()
	{
		for (int i = 0; i < startMenu.Count; i++)
		{
			for (int j = startMenu.Count - 1; j > i; j--)
			{
				if (startMenu[i] == startMenu[j])
				{
					startMenu.RemoveAt(j);
				}
			}
		}
	}

	/// <summary>
	/// Sets the slider to the accumulated degree divided by the target Feed_degree of the player's
	/// avatar or the rival. The label is read back from the slider, so it follows the slider's own
	/// clamping: 45 of 150 gives 0.3 and "30%".
	/// </summary>
	private void DegreeBarCtrl(Slider curSlider, float value)
	{
		if (curSlider == myDegreeBar)
		{
			curSlider.value = value / GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].Feed_degree;
			myPercent_Txt.text = string.Format("{0}%", (int)(curSlider.value * 100));
		}
		else
		{
			curSlider.value = value / fight_Dic[ChopsticksTwo].Feed_degree;
			rivalPercent_Txt.text = string.Format("{0}%", (int)(curSlider.value * 100));
		}
		// Triggers the "Add" animation on the slider's parent each time a value is set.
		curSlider.transform.parent.GetComponent<Animator>().SetTrigger("Add");
	}
	#endregion

	#region 下半部分UI
	/// <summary>
	/// Shows one sprite digit per decimal place for 0 to 99999, spaced 30 units apart around
	/// defaultPos. goldNumber0 holds the ones digit and sits furthest to the positive x side. Digit
	/// objects outside the needed count are not turned off here.
	/// </summary>
	public void ShowGoldNumber(int goldNum)
	{
		if (goldNum >= 0 && goldNum < 10)
		{
			goldNumber0.gameObject.SetActive(true);
			goldNumber0.localPosition = defaultPos;
		}
		else
			if (goldNum >= 10 && goldNum < 100)
		{
			goldNumber0.gameObject.SetActive(true);
			goldNumber1.gameObject.SetActive(true);
			goldNumber0.localPosition = defaultPos + new Vector3(15, 0, 0);
			goldNumber1.localPosition = defaultPos - new Vector3(15, 0, 0);
		}
		else
			if (goldNum >= 100 && goldNum < 1000)
		{
			goldNumber0.gameObject.SetActive(true);
			goldNumber1.gameObject.SetActive(true);
			goldNumber2.gameObject.SetActive(true);
			goldNumber0.localPosition = defaultPos + new Vector3(30, 0, 0);
			goldNumber1.localPosition = defaultPos;
			goldNumber2.localPosition = defaultPos - new Vector3(30, 0, 0);
		}
		else
			if (goldNum >= 1000 && goldNum < 10000)
		{
			goldNumber0.gameObject.SetActive(true);
			goldNumber1.gameObject.SetActive(true);
			goldNumber2.gameObject.SetActive(true);
			goldNumber3.gameObject.SetActive(true);
			goldNumber0.localPosition = defaultPos + new Vector3(45, 0, 0);
			goldNumber1.localPosition = defaultPos + new Vector3(15, 0, 0);
			goldNumber2.localPosition = defaultPos - new Vector3(15, 0, 0);
			goldNumber3.localPosition = defaultPos - new Vector3(45, 0, 0);
		}
		else
			if (goldNum >= 10000 && goldNum < 100000)
		{
			goldNumber0.gameObject.SetActive(true);
			goldNumber1.gameObject.SetActive(true);
			goldNumber2.gameObject.SetActive(true);
			goldNumber3.gameObject.SetActive(true);
			goldNumber4.gameObject.SetActive(true);
			goldNumber0.localPosition = defaultPos + new Vector3(60, 0, 0);
			goldNumber1.localPosition = defaultPos + new Vector3(30, 0, 0);
			goldNumber2.localPosition = defaultPos;
			goldNumber3.localPosition = defaultPos - new Vector3(30, 0, 0);
			goldNumber4.localPosition = defaultPos - new Vector3(60, 0, 0);
		}
		// Strips each lower place before dividing. Example: 3472 gives ones 2, tens 3470/10%10 =
		// 7, hundreds 3400/100%10 = 4, thousands 3000/1000%10 = 3, ten-thousands 0.
		gold_Score1 = goldNum % 10;
		gold_Score10 = (goldNum - gold_Score1) / 10 % 10;
		gold_Score100 = (goldNum - gold_Score1 - gold_Score10 * 10) / 100 % 10;
		gold_Score1000 = (goldNum - gold_Score1 - gold_Score10 * 10 - gold_Score100 * 100) / 1000 % 10;
		gold_Score10000 = (goldNum - gold_Score1 - gold_Score10 * 10 - gold_Score100 * 100 - gold_Score1000 * 1000) / 10000 % 10;
		// All five sprites are set every call, including those of inactive digits, so number_Spr
		// needs entries 0 to 9.
		goldNumber0.GetComponent<Image>().sprite = number_Spr[gold_Score1];
		goldNumber1.GetComponent<Image>().sprite = number_Spr[gold_Score10];
		goldNumber2.GetComponent<Image>().sprite = number_Spr[gold_Score100];
		goldNumber3.GetComponent<Image>().sprite = number_Spr[gold_Score1000];
		goldNumber4.GetComponent<Image>().sprite = number_Spr[gold_Score10000];
	}

	#endregion

}
