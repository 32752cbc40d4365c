/*
 * Drives the clash between two chopsticks over a shared pot in this partial of LayOutCtrl, and
 * resolves what each chopstick picks up. Fight_Ani is stepped repeatedly and keeps its progress in
 * fields (AI_Push, Fight_move, Chop_Two_T, isPlayPart, isPlaySpark, isGetDis), so it alternates
 * between random swinging around the pot and timed pushes toward it. RayCastOnFood finds the food
 * a chopstick points at, removes it from the tracking lists, updates combo, emotion and
 * satisfaction totals through DegreeBarCtrl, and then calls LevelChange. LevelChange acts only
 * once both food lists are empty: it resets round state and either starts serving another dish or
 * flags a win. The remaining helpers set rebound or back-off states, fill the start window with a
 * deduplicated menu, and draw victory counts as digit sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class LayOutCtrl : MonoBehaviour 
{
	

	#region  菜肴碰撞主菜的声响
	/// <summary>
	/// Each call advances the clash by one step. While AI_Push is set it pushes both chopsticks
	/// toward the pot. Otherwise it uses the Fight_move timer to pick swing rates, starts a push
	/// after the timer passes 0.8, and runs the loosen animation, the fire and spark effects, and
	/// the orbit around the pot.
	/// </summary>
	private void Fight_Ani()
	{
		// Both loosen tracks are stopped so they do not overlap the clash sounds played below.
		m_AudioMgr.StopLoosenOneCurrentMusic();
		m_AudioMgr.StopLoosenTwoCurrentMusic();
		//随机放松距离
		if(!isGetDis)
		{
			ranDis = UnityEngine.Random.Range (50,100);
			isGetDis = true;
		}
		//AI按-筷子回位
		if(AI_Push)
		{
			if(Chop_Two_T < 0.5f)
			{
				ChopsticksTwo.transform.position = fight_pos_Two;
				ChopsticksOne.transform.position = fight_pos_One;
				if(isStartFight)
				{
					m_AudioMgr.PlayDynamicAudioByName(MusicType.Spark);
					Chop_Two_T += AI_push_Speed*2;	
					ChopsticksTwo.transform.position = Vector3.Lerp(fight_pos_Two,pot.transform.position,Chop_Two_T);
					ChopsticksOne.transform.position = Vector3.Lerp(fight_pos_One,pot.transform.position,Chop_Two_T);
				}
			}
			else
			{
				// Ending the push clears isPlayPart so the fire effect can replay, and zeroes the
				// timer so the next swing picks fresh rates.
				AI_Push = false;
				isPlayPart = false;
				Fight_move = 0;
			}


		}
		else
		{
			Fight_move += Time.deltaTime;
			//AI随机摆动方向
			if(Fight_move < 0.4f)
			{
				// rotation.z is the quaternion component sin(θ/2), not degrees, so 0.5 is about a
				// 60° turn. Past a random threshold the swing direction reverses; inside it the
				// direction is random.
				if(ChopsticksOne.transform.rotation.z > UnityEngine.Random.Range(0.2f,0.5f))
				{
					One_angleMove = -UnityEngine.Random.Range(0f,1f);
				}
				else if(ChopsticksOne.transform.rotation.z < UnityEngine.Random.Range(-0.2f,-0.5f))
				{
					One_angleMove = UnityEngine.Random.Range(0f,1f);	
				}
				else
				{
					One_angleMove = UnityEngine.Random.Range(-1f,1f);	
				}
				// ChopsticksTwo picks its direction from its x relative to the pot as well as its
				// rotation.
				if(ChopsticksTwo.transform.position.x > pot.position.x || ChopsticksTwo.transform.rotation.z < UnityEngine.Random.Range(0.5f,0.9f))
				{
					Two_angleMove = UnityEngine.Random.Range(0f,1f);	
				}
				else if(ChopsticksTwo.transform.position.x < pot.position.x || ChopsticksTwo.transform.rotation.z > UnityEngine.Random.Range(-0.5f,-0.9f))
				{
					Two_angleMove = -UnityEngine.Random.Range(0f,1f);	
				}
				else
				{
					Two_angleMove = UnityEngine.Random.Range(-1f,1f);
				}

				Fight_move = 0.4f;
			}
			else if(Fight_move > 0.8f)
			{
				AI_Push = true;
				// These saved positions are the start points every push step lerps from.
				fight_pos_One = ChopsticksOne.transform.position;
				fight_pos_Two = ChopsticksTwo.transform.position;
				Fight_move = 0f;
			}
			//放松
			chopOne_One.localPosition = Vector3.Lerp(new Vector3(-50,-ranDis,0),chopOne_One_targetVec,Mathf.PingPong(Time.time*8f,3));
			chopOne_Two.localPosition = Vector3.Lerp(new Vector3(50,-ranDis,0),chopOne_Two_targetVec,Mathf.PingPong(Time.time*8f,3));
			chopTwo_One.localPosition = Vector3.Lerp(new Vector3(-50,-ranDis,0),chopTwo_One_targetVec,Mathf.PingPong(Time.time*8f,3));
			chopTwo_Two.localPosition = Vector3.Lerp(new Vector3(50,-ranDis,0),chopTwo_Two_targetVec,Mathf.PingPong(Time.time*8f,3));
			// Exact equality holds only while t is clamped. isPlayPart makes the fire restart once
			// per arrival, and isPlaySpark arms a single spark sound for when the pieces leave the
			// target.
			if(chopTwo_Two.localPosition == chopTwo_Two_targetVec && chopOne_One.localPosition == chopOne_One_targetVec)
			{
				if(!isPlayPart)
				{
					
					fire.gameObject.SetActive(true);
					// Stop before Play restarts the particle system from the beginning even if it
					// is still running.
					fire.transform.GetComponent<ParticleSystem>().Stop();
					fire.transform.GetComponent<ParticleSystem>().Play();
					isPlayPart = true;
					isGetDis = false;
					isPlaySpark = true;
				}
			}
			else
			{
				isPlayPart = false;
				if(isPlaySpark)
				{
					m_AudioMgr.PlayDynamicAudioByName(MusicType.Spark);
					isPlaySpark = false;
				}
			}
			//筷子转动方向
			//AI and two player
			if(ChopsticksTwo.transform.position.y > pot.transform.position.y)
			{
				// ChopsticksTwo orbits the pot centre (z forced to 0) by Two_angleMove degrees per
				// call while it stays above the pot.
				ChopsticksTwo.transform.RotateAround(new Vector3( pot.transform.position.x,pot.transform.position.y,0),
				                                     Vector3.forward,Two_angleMove);
			}
			else
			{
				//Left
				if(ChopsticksTwo.transform.position.y < pot.transform.position.y)
					if(ChopsticksTwo.transform.position.x > pot.transform.position.x)
					{
						// Once it drops below the pot, it is snapped horizontal 265 units to the
						// side, a hair above in local y. The rate flips sign so the orbit swings
						// back up on the next call.
						ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.localPosition.x + 265
							                                                    ,pot.transform.localPosition.y + 0.01f,0);
						ChopsticksTwo.transform.eulerAngles = new Vector3(0f,0f,90f);
						Two_angleMove = 1;
					}
				//Right
				if(ChopsticksTwo.transform.position.y < pot.transform.position.y)
					if(ChopsticksTwo.transform.position.x < pot.transform.position.x)
					{
						ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.localPosition.x - 265
							                                                    ,pot.transform.localPosition.y + 0.01f,0);
						ChopsticksTwo.transform.eulerAngles = new Vector3(0f,0f,270f);
						Two_angleMove = -1;
					}
			}
			
			if(ChopsticksOne.transform.position.y < pot.transform.position.y)
			{
				// ChopsticksOne mirrors this in the lower half, snapping 268.5 units to the side,
				// just below the pot, with the opposite rotation sense.
				ChopsticksOne.transform.RotateAround(new Vector3( pot.transform.position.x,pot.transform.position.y,0),
				                                     Vector3.forward,One_angleMove);
			}
			else
			{
				//Right
				if(ChopsticksOne.transform.position.y > pot.transform.position.y)
					if(ChopsticksOne.transform.position.x > pot.transform.position.x)
					{
						ChopsticksOne.transform.localPosition = new Vector3(pot.transform.localPosition.x + 268.5f
							                                                   ,pot.transform.localPosition.y - 0.01f,0);
						ChopsticksOne.transform.eulerAngles = new Vector3(0f,0f,90f);
						One_angleMove = -1;
					}
				//Left
				if(ChopsticksOne.transform.position.y > pot.transform.position.y)
					if(ChopsticksOne.transform.position.x < pot.transform.position.x)
					{
						ChopsticksOne.transform.localPosition = new Vector3(pot.transform.localPosition.x - 268.5f
							                                                   ,pot.transform.localPosition.y - 0.01f,0);
						ChopsticksOne.transform.eulerAngles = new Vector3(0f,0f,-90f);
						One_angleMove = 1;
					}
		
			}
		}
	}
	#endregion

	#region  菜肴玩法触发条件
	/// <summary>
	/// 方向夹肴条件-------x坐标值判定
	/// </summary>
	void Chop_Chop()
	{
		// one is how far One's start point lies right of the pot, and two is how far Two's start
		// point lies left of it. Example: pot x 0, One at 100, Two at -40 gives one 100 and two
		// 40, a difference of 60 > 30, so oneBack starts. Differences within ±30 change nothing.
		float one = 0f;
		float two = 0f;
		if(start_point_One.x < pot.transform.position.x)
		{
			one = start_point_One.x - pot.transform.position.x;
		}
		else
		{
			one = start_point_One.x - pot.transform.position.x;
		}
		if(start_point_Two.x < pot.transform.position.x)
		{
			two = pot.transform.position.x - start_point_Two.x;
		}
		else
		{
			two = pot.transform.position.x - start_point_Two.x;
		}
		if(one- two >30)
		{
			// A back-off starts only when neither side is eating, loosening, or holding a freshly
			// caught food.
			if(!now_One && !now_Two && !EatChopOne && !EatChopTwo 
			   && !isLoosenOneChop && !isLoosenTwoChop
			   && !EatSpOne && !EatSpTwo)
			{
				oneBack = OneBack.backStart;
			}
		}
		else if(one- two <-30)
		{
			if(!now_One && !now_Two && !EatChopOne && !EatChopTwo
			   && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
			{
				twoBack = TwoBack.backStart;
			}
		}
	}
	#endregion
	#region 反弹
	/// <summary>
	/// 反弹
	/// </summary>
	/// <param name="chopsticks">Chopsticks.</param>
	void Chop_back(Transform chopsticks)
	{
		// Matching is by transform reference, and any other transform does nothing. Resetting
		// Chop_Two_T also restarts the interpolation Fight_Ani uses for its push.
		if(chopsticks == ChopsticksOne)
		{
			OneBeatk = true;
			Chop_One_T = 0;
			isPush_One = true;
		}
		else if(chopsticks == ChopsticksTwo)
		{
			TwoBeatk = true;
			Chop_Two_T = 0;
			isPush_Two = true;
		}

	}
	#endregion


	#region 打current物体

	/// <summary>
	/// 碰撞current
	/// </summary>
	void Chop_Fight()
	{
		// Both flags are set before the null check, so they stay set even when there is no fight
		// panel.
		todoOther = true;
		fight = true;
		if(fight_Trans == null)
		{
			return;
		}
		fight_Trans.gameObject.SetActive (true);
		// Moving the panel to last sibling draws it above its UI siblings, and the progress bar
		// restarts at its midpoint.
		fight_Trans.SetAsLastSibling ();
		fight_Trans.transform.Find ("Progress").GetComponent<Scrollbar> ().value = 0.5f;

	}

	private void RayCastOnFood(Transform chopsticks)
	{
		// The ray starts at the world origin and points along the chopstick's position vector. The
		// 3D raycast reports the nearest collider hit.
		Ray ray = new Ray(new Vector3(0, 0, 0), chopsticks.position);
		Debug.DrawRay (new Vector3 (0, 0, 0), chopsticks.position);//debug
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit))
		{
			if(hit.collider.gameObject.layer == m_FoodLayer)
			{
				// Food object names must be numeric IDs that are keys of m_Food_Dic; otherwise
				// int.Parse throws.
				int foodId = int.Parse (hit.collider.gameObject.name);
				chopsticks.transform.GetComponent<Image> ().sprite = GlobalData.Instance.m_Food_Dic [foodId].food_Spr_Eat;
				//移除no.
				if(hit.collider.gameObject.transform.childCount!=0)
				{
					// Foods with a child are matched against the tracking lists by localPosition
					// rather than by reference.
					chopsticks.transform.eulerAngles = hit.collider.gameObject.transform.GetChild(0).eulerAngles;
					hit.collider.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = null;
					hit.collider.gameObject.SetActive(false);
					for(int i = 0 ;i < currentFood_Num.Count;i++)
					{
						if(m_foodItem[currentFood_Num[i]].localPosition == hit.collider.transform.localPosition)
						{
							currentFood_Num.Remove(currentFood_Num[i]);
						}
					}
					for(int i = 0 ;i < foodOne.Count;i++)
					{
						if(foodOne[i].localPosition == hit.collider.transform.localPosition)
						{
							foodOne.Remove(foodOne[i]);
						}
					}
					for(int i = 0 ;i < foodTwo.Count;i++)
					{
						if(foodTwo[i].localPosition == hit.collider.transform.localPosition)
						{
							foodTwo.Remove(foodTwo[i]);
						}
					}
					if(foodSp!=null)
					{
						if(foodSp.localPosition == hit.collider.transform.localPosition)
						{
							foodSp = null;
						}
					}
				}
				// The food leaves currentFood whether or not it had a child. Destroy takes effect
				// at the end of the frame.
				currentFood.Remove(hit.collider.gameObject.transform);
				if(hit.collider.gameObject.transform.childCount!=0)
				{
					Object.Destroy(hit.collider.gameObject.transform.GetChild(0).gameObject);
				}
				// The side is chosen by comparing against iTems_One and iTems_Two, not
				// ChopsticksOne and ChopsticksTwo.
				if(chopsticks == iTems_One)
				{
					
					now_One = true;
					fight = false;
					//连击五次
					if (combo_One < 5) {
						combo_One++;
						if (combo_One > 2) {
							comboOne.gameObject.SetActive (false);
							comboOne.gameObject.SetActive (true);
							comboOne.GetComponent<Animator> ().SetTrigger ("Combo");
							m_AudioMgr.PlayDynamicAudioByName(MusicType.Combo);
							comboOne.Find ("Image").GetComponent<Image> ().sprite = combo_Spr [combo_One];
						} else {
							comboOne.gameObject.SetActive (false);
						}
					}
					now_food_One = int.Parse(hit.collider.gameObject.name);
					m_AudioMgr.PlayDynamicFoodEatAudioByName(now_food_One);
					//心情衰减量
					if(GlobalData.Instance.m_AI_Dic [redId].kingof == GlobalData.Instance.m_Food_Dic [now_food_One].ko_food) {
						EmotionMy(kaixinMy);
					}
					if(GlobalData.Instance.m_AI_Dic [blueId].kingof == GlobalData.Instance.m_Food_Dic [now_food_One].ko_food) {
						Emotion(shengqi);
					}
					// Foods 10023–10026 add nothing and skip the bar update. Any other food adds
					// Feed_degree, plus tasteCreate when the AI's taset matches the theme, plus
					// kindCreate when the kind matches, plus ComboValue. Example: 10 + 3 + 2 = 15
					// plus the combo bonus when both match.
					switch (foodId) {
					case 10023:
						break;
					case 10024:
						break;
					case 10025:
						break;
					case 10026:
						break;
					default:
						if(GlobalData.Instance.m_AI_Dic [redId].taset == title_Dic [0].taste)
						{
						if(GlobalData.Instance.m_AI_Dic [redId].kingof == GlobalData.Instance.m_Food_Dic [now_food_One].ko_food)
						{
							OneDegree += GlobalData.Instance.m_Food_Dic [now_food_One].Feed_degree+ GlobalData.Instance.m_AI_Dic [redId].tasteCreate + GlobalData.Instance.m_AI_Dic [redId].kindCreate + ComboValue(combo_One);
						}
						else{
							OneDegree += GlobalData.Instance.m_Food_Dic [now_food_One].Feed_degree+ GlobalData.Instance.m_AI_Dic [redId].tasteCreate + ComboValue(combo_One);
						}
					}
						else
						{
							if(GlobalData.Instance.m_AI_Dic [redId].kingof == GlobalData.Instance.m_Food_Dic [now_food_One].ko_food)
							{
							OneDegree += GlobalData.Instance.m_Food_Dic [now_food_One].Feed_degree+ GlobalData.Instance.m_AI_Dic [redId].kindCreate + ComboValue(combo_One);
							}
							
						else{
							OneDegree += GlobalData.Instance.m_Food_Dic [now_food_One].Feed_degree + ComboValue(combo_One);
						}
					}
					DegreeBarCtrl (redDegreeBar,OneDegree);
						break;
					}
					// The check reads the bar's current value, so a skipped food can still trigger
					// the emotion from an earlier total.
					if(redDegreeBar.value >= 0.9f){
						EmotionMy(deyiMy);
					}
					if(!isGetTipChance){
					// One roll per level, re-armed by LevelChange. Values 0–49 spawn nothing,
					// 50–74 spawn SpawnWen and 75–99 spawn SpawnChaoWen, each at the food's
					// position.
					int randomNum= UnityEngine.Random.Range(0,100);
						isGetTipChance = true;
					if(randomNum >= 50 && randomNum < 75)
					{
						Transform star = m_PoolMgr.SpawnWen("Game");
						star.transform.localScale = Vector3.one;
						star.transform.localPosition = hit.collider.transform.localPosition;
						star.gameObject.SetActive(true);
					}
					else if(randomNum >= 75 && randomNum < 100)
					{
						Transform star = m_PoolMgr.SpawnChaoWen("Game");
						star.transform.localScale = Vector3.one;
						star.transform.localPosition = hit.collider.transform.localPosition;
						star.gameObject.SetActive(true);
					}
					}
					// The effect is placed at z -30 at the food and restarted from the beginning.
					particle_NowOne.transform.localPosition = new Vector3(hit.collider.transform.localPosition.x,hit.collider.transform.localPosition.y,-30);
					particle_NowOne.gameObject.SetActive(true);
					particle_NowOne.transform.GetComponent<ParticleSystem>().Stop();
					particle_NowOne.transform.GetComponent<ParticleSystem>().Play();
				}
				// The blue side mirrors red with its own combo, emotions, bar and effect; its food
				// sound plays after the emotions.
				if(chopsticks == iTems_Two)
				{
					now_Two = true;
					fight = false;
					//连击五次
					if (combo_Two < 5) {
						combo_Two++;
							if (combo_Two > 2) {
								comboTwo.gameObject.SetActive (false);
								comboTwo.gameObject.SetActive (true);
								comboTwo.GetComponent<Animator> ().SetTrigger ("Combo");
								m_AudioMgr.PlayDynamicAudioByName(MusicType.Combo);
								comboTwo.Find ("Image").GetComponent<Image> ().sprite = combo_Spr [combo_Two];
							} else {
								comboTwo.gameObject.SetActive (false);
							}
						}
					now_food_Two = int.Parse(hit.collider.gameObject.name);
					//心情衰减量
					if(GlobalData.Instance.m_AI_Dic [blueId].kingof == GlobalData.Instance.m_Food_Dic [now_food_Two].ko_food) {
						Emotion(kaixin);
					}
					if(GlobalData.Instance.m_AI_Dic [redId].kingof == GlobalData.Instance.m_Food_Dic [now_food_Two].ko_food) {
						EmotionMy(shengqiMy);
					}
					m_AudioMgr.PlayDynamicFoodEatAudioByName(now_food_Two);
					switch (foodId) {
					case 10023:
						break;
					case 10024:
						break;
					case 10025:
						break;
					case 10026:
						break;
					default:
						if(GlobalData.Instance.m_AI_Dic [blueId].taset == title_Dic [0].taste)
						{
						if(GlobalData.Instance.m_AI_Dic [blueId].kingof == GlobalData.Instance.m_Food_Dic [now_food_Two].ko_food)
						{
							TwoDegree += GlobalData.Instance.m_Food_Dic [now_food_Two].Feed_degree+ GlobalData.Instance.m_AI_Dic [blueId].tasteCreate + GlobalData.Instance.m_AI_Dic [blueId].kindCreate + ComboValue(combo_Two);
						}
						else{
							TwoDegree += GlobalData.Instance.m_Food_Dic [now_food_Two].Feed_degree+ GlobalData.Instance.m_AI_Dic [blueId].tasteCreate + ComboValue(combo_Two);
						}
					}
						else
						{
							if(GlobalData.Instance.m_AI_Dic [blueId].kingof == GlobalData.Instance.m_Food_Dic [now_food_Two].ko_food)
							{
							
							TwoDegree += GlobalData.Instance.m_Food_Dic [now_food_Two].Feed_degree+ GlobalData.Instance.m_AI_Dic [blueId].kindCreate + ComboValue(combo_Two);
							}

						else{
							
							TwoDegree += GlobalData.Instance.m_Food_Dic [now_food_Two].Feed_degree  + ComboValue(combo_Two);
						}
					}
						DegreeBarCtrl (blueDegreeBar,TwoDegree);
						break;
					}
					if(blueDegreeBar.value >= 0.9f){
						Emotion(deyi);
					}
					if(!isGetTipChance){
						int randomNum= UnityEngine.Random.Range(0,100);
						isGetTipChance = true;
						if(randomNum >= 50f && randomNum < 75f)
						{
							Transform star = m_PoolMgr.SpawnWen("Game");
							star.transform.localScale = Vector3.one;
							star.transform.localPosition = hit.collider.transform.localPosition;
							star.gameObject.SetActive(true);
						}
						else if(randomNum >= 75 && randomNum <100)
						{
							Transform star = m_PoolMgr.SpawnChaoWen("Game");
							star.transform.localScale = Vector3.one;
							star.transform.localPosition = hit.collider.transform.localPosition;
							star.gameObject.SetActive(true);
						}
					}
					particle_NowTwo.transform.localPosition = new Vector3(hit.collider.transform.localPosition.x,hit.collider.transform.localPosition.y,-30);
					particle_NowTwo.gameObject.SetActive(true);
					particle_NowTwo.transform.GetComponent<ParticleSystem>().Stop();
					particle_NowTwo.transform.GetComponent<ParticleSystem>().Play();
				}
				chopsticks.transform.GetComponent<Image>().SetNativeSize();
				chopsticks.transform.GetComponent<Image>().enabled = true;
				//过关条件判定
				LevelChange();
				
			}
		}
	}



	#endregion


	#region 过关判定条件
	/// <summary>
	/// 过关判定
	/// </summary>
	void LevelChange()
	{
		// Nothing happens until both currentFood and curCookFood are empty. Then the level counter
		// advances and the per-level flags, combos and food prefabs are cleared.
		if(currentFood.Count ==0 && curCookFood.Count == 0 )
		{
			m_AudioMgr.StopBattleCurrentMusic();
			isLevelChange = false;
			isSpecial = false;
			//最后收尾表情
			lvRival.gameObject.SetActive(false);
            heiRival.gameObject.SetActive(false);
            lvMy.gameObject.SetActive(false);
            heiMy.gameObject.SetActive(false);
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

			//未到满分情况
			if(menuFood.Count > 2)
			{
				//双方都不为满分
				if(redDegreeBar.value < 1 && blueDegreeBar.value < 1)
				{
					isServing = true;
					moveFood_Trans = null;
					m_AudioMgr.PlayDynamicAudioByName(MusicType.Serving);
					m_AudioMgr.PlayDynamicAudioByName(MusicType.Hot);
					servingMgr = ServingMgr.start;
				}
			}
			else if(menuFood.Count <= 2 )
			{
				todoOther = true;
				winOne = true;
			}
		}
	}
	#endregion


	#region 玩家难度开始界面菜单--->存储主题菜单
	//玩家难度开始界面菜单--->存储主题菜单

	/// <summary>
	/// 玩家开始窗口信息
	/// </summary>
	void TwoStartWindow()
	{
		// The menu is deduplicated first, and names are appended to whatever text is already
		// there, each followed by a space. The pause button is greyed and disabled while the
		// window shows.
		todoOther = true;
		removeSame ();
		startTheme_Txt.text = title_Dic [0].name;
		for(int i = 0; i < startMenu.Count ;i ++)
		{
			startMenu_Txt.text +=startMenu[i] + " ";
		}
		pause.GetComponent<Image> ().color = new Color32(150, 150, 150,255);
		pause.GetComponent<Button> ().enabled = false;
		m_UI.gameObject.SetActive (true);
		m_TwoPlayerStartWindow.gameObject.SetActive (true);
		countdown.gameObject.SetActive (true);
	}
	/// <summary>
	/// 去除重复菜
	/// </summary>
	void removeSame()
	{
		// Later duplicates are removed and first occurrences kept in order. j walks downward so
		// RemoveAt never shifts an index still to be checked. Example: A,B,A,C,B becomes A,B,C.
		for(int i = 0 ; i< startMenu.Count ;i ++)
		{
			//倒叙删除已出现的数值
			for(int j = startMenu.Count -1; j > i;j--)
			{
				if(startMenu[i] == startMenu[j])
				{
					startMenu.RemoveAt(j);
				}
			}
		}
	}
	#endregion

	/// <summary>
	/// 更新满意度进度条及百分比显示
	/// </summary>
	void DegreeBarCtrl(Slider curSlider,float value)
	{
		// The slider shows the cumulative total divided by that AI's Feed_degree, clamped to the
		// slider's range. The percentage is truncated, so 0.456 reads 45%.
		if(curSlider == redDegreeBar)
		{
			curSlider.value = value/GlobalData.Instance.m_AI_Dic[redId].Feed_degree;
			myPercent_Txt.text = string.Format("{0}%", (int)(curSlider.value * 100));
		}else
		{
			curSlider.value = value/ GlobalData.Instance.m_AI_Dic[blueId].Feed_degree;
			rivalPercent_Txt.text = string.Format("{0}%", (int)(curSlider.value * 100));
		}
		curSlider.transform.parent.GetComponent<Animator> ().SetTrigger ("Add");
	}

	#region 显示数字 
	/// <summary>
	/// 显示红色胜利场次数
	/// </summary>
	/// <param name="redVictoryNum">Red victory.</param>
	void ShowRedVictoryNumber(int redVictoryNum)
	{
		// Digits are spread ±15 or ±30 around victoryDefaultPos with the ones digit on the right.
		// Counts outside 0..999 change no activation, and objects are only ever activated here.
		if (redVictoryNum >= 0 && redVictoryNum < 10) {
			redVictoryNumber0.gameObject.SetActive (true);
			redVictoryNumber0.localPosition = victoryDefaultPos;
		} else if (redVictoryNum >= 10 && redVictoryNum < 100) {
			redVictoryNumber0.gameObject.SetActive (true);
			redVictoryNumber1.gameObject.SetActive (true);
			redVictoryNumber0.localPosition = victoryDefaultPos+ new Vector3(15f,0f,0f);
			redVictoryNumber1.localPosition = victoryDefaultPos- new Vector3(15f,0f,0f);
		} else if (redVictoryNum >= 100 && redVictoryNum < 1000) {
			redVictoryNumber0.gameObject.SetActive (true);
			redVictoryNumber1.gameObject.SetActive (true);
			redVictoryNumber2.gameObject.SetActive (true);
			redVictoryNumber0.localPosition = victoryDefaultPos+ new Vector3(30f,0f,0f);
			redVictoryNumber1.localPosition = victoryDefaultPos;
			redVictoryNumber2.localPosition = victoryDefaultPos- new Vector3(30f,0f,0f);
		}
		// Example: 237 gives ones 7, tens (230/10)%10 = 3, and hundreds (237-7-30)/100 = 2. All
		// three sprites are set even when hidden.
		redVictory_Score1 = redVictoryNum % 10;
		redVictory_Score10 = ((redVictoryNum - redVictory_Score1) / 10) % 10;
		redVictory_Score100 = ((redVictoryNum - redVictory_Score1 - (redVictory_Score10 * 10)) / 100) % 10;

		redVictoryNumber0.GetComponent<Image>().sprite = number_Spr[redVictory_Score1];
		redVictoryNumber1.GetComponent<Image>().sprite = number_Spr[redVictory_Score10];
		redVictoryNumber2.GetComponent<Image>().sprite = number_Spr[redVictory_Score100];
	}


	/// <summary>
	/// 显示蓝色胜利场次数
	/// </summary>
	/// <param name="blueVictoryNum">Blue victory.</param>
	void ShowBlueVictoryNumber(int blueVictoryNum)
	{
		// Same layout and digit split as the red counter, applied to the blue objects.
		if (blueVictoryNum >= 0 && blueVictoryNum < 10) {
			blueVictoryNumber0.gameObject.SetActive (true);
			blueVictoryNumber0.localPosition = victoryDefaultPos;
		} else if (blueVictoryNum >= 10 && blueVictoryNum < 100) {
			blueVictoryNumber0.gameObject.SetActive (true);
			blueVictoryNumber1.gameObject.SetActive (true);
			blueVictoryNumber0.localPosition = victoryDefaultPos+ new Vector3(15f,0f,0f);
			blueVictoryNumber1.localPosition = victoryDefaultPos- new Vector3(15f,0f,0f);
		} else if (blueVictoryNum >= 100 && blueVictoryNum < 1000) {
			blueVictoryNumber0.gameObject.SetActive (true);
			blueVictoryNumber1.gameObject.SetActive (true);
			blueVictoryNumber2.gameObject.SetActive (true);
			blueVictoryNumber0.localPosition = victoryDefaultPos+ new Vector3(30f,0f,0f);
			blueVictoryNumber1.localPosition = victoryDefaultPos;
			blueVictoryNumber2.localPosition = victoryDefaultPos- new Vector3(30f,0f,0f);
		}
		blueVictory_Score1 = blueVictoryNum % 10;
		blueVictory_Score10 = ((blueVictoryNum - blueVictory_Score1) / 10) % 10;
		blueVictory_Score100 = ((blueVictoryNum - blueVictory_Score1 - (blueVictory_Score10 * 10)) / 100) % 10;
		blueVictoryNumber0.GetComponent<Image>().sprite = number_Spr[blueVictory_Score1];
		blueVictoryNumber1.GetComponent<Image>().sprite = number_Spr[blueVictory_Score10];
		blueVictoryNumber2.GetComponent<Image>().sprite = number_Spr[blueVictory_Score100];
	}
	#endregion

	/// <summary>
	/// 将数字转化为中文
	/// </summary>
	/// <param name="num">Number.</param>
	string ChangeChineseNum(int num)
	{
		// Returns the Chinese numerals for 1 to 4. Any other number returns null.
		string curChineseNum =null;
		switch(num)
		{
		case 1:
			curChineseNum = "一";
			break;
		case 2:
			curChineseNum = "二";
			break;
		case 3:
			curChineseNum = "三";
			break;
		case 4:
			curChineseNum = "四";
			break;
		default:
		break;
		}
		return curChineseNum;
	}
}
