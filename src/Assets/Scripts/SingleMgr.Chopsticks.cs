/*
 * Runs the two chopsticks of a single-player pot game on a fixed tick, plays the clash between
 * them, and builds the grid of food slots inside the pot. When a chopstick is struck, it slides
 * off while slowing and then snaps back to its origin, which clears the shared hit and combo
 * state. Priority picks the AI's target, and ChopTwoMove turns chopstick Two around the pot toward
 * it, sometimes toward a neighbouring slot instead, then lerps it inward. Chop_Two_T and
 * Two_angleMove are shared by ChopTwoMove and Fight_Ani, so the AI push and the clash push both
 * move the same interpolation value.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class SingleMgr : MonoBehaviour {

	void FixedUpdate () 
	{
		
		// In FixedUpdate, Time.deltaTime returns the fixed step, so each timer counts real seconds
		// while its state is reset and flips to resetOver at 1 second. The timers themselves are
		// not cleared here.
		switch (resetOne) 
		{
		case ResetOne.reset:
				if(resetOneTimer<1)
					resetOneTimer+=Time.deltaTime;
				else
					resetOne =ResetOne.resetOver;
				break;
		case ResetOne.resetOver:
				break;
		}

		switch (resetTwo)
		{
		case ResetTwo.reset:
			if(resetTwoTimer<1)
				resetTwoTimer+=Time.deltaTime;
			else
				resetTwo =ResetTwo.resetOver;
			break;
		case ResetTwo.resetOver:
			break;
		}
	}
	///筷子回正动画
	void OneBeBack()
	{
		// Speed falls by 25 per second, and each step moves the chopstick down by speed·dt and
		// spins it at 800 degrees per second. From 80 it drops below 5 after about (80−5)/25 = 3
		// seconds of calls.
		if(speed_One_move>1)
			speed_One_move -=Time.deltaTime*25;

		ChopsticksOne.transform.position-=new Vector3(0,Time.deltaTime*speed_One_move,0);
		ChopsticksOne.eulerAngles -= new Vector3 (0, 0, Time.deltaTime * 800);
		if (speed_One_move < 5) 
		{
			// Snapping to the origin and restoring speed to 80 lets the next knock-back start
			// fresh. It also clears the hit flags shared with chopstick Two.
			ChopsticksOne.transform.position=One_origin;
			ChopsticksOne.transform.eulerAngles=new Vector3 (0, 0, 0);
			OneBeatk=false;
			isOneBeBack=false;
			speed_One_move=80;
			isGetHit=false;
			isHit=false;
			if (combo_One > 0) {
				combo_One=0;
				comboOne.gameObject.SetActive (false);
			}
		}
	}
	void TwoBeBack()
	{
		if(speed_Two_move>1)
			speed_Two_move -=Time.deltaTime*25;

		// This mirrors OneBeBack: the chopstick moves up, spins the other way and rests at 180
		// degrees.
		ChopsticksTwo.transform.position+=new Vector3(0,Time.deltaTime*speed_Two_move,0);
		ChopsticksTwo.eulerAngles += new Vector3 (0, 0, Time.deltaTime * 800);
		if (speed_Two_move < 5) 
		{
			ChopsticksTwo.transform.position=Two_origin;
			ChopsticksTwo.transform.eulerAngles=new Vector3 (0, 0, 180);
			TwoBeatk=false;
			isTwoBeBack=false;
			speed_Two_move=80;
			isGetHit=false;
			isHit=false;
			if (combo_Two > 0) {
				combo_Two=0;
				comboTwo.gameObject.SetActive (false);
			}
		}
	}
	void Priority ()
	{
		if (!isRivalEatsp) {
			if (prefer_Food.Count > 1) {
				for (int i = 0; i < prefer_Food.Count; i++) {
					Transform ff = prefer_Food [i];
					// The target is the first preferred food that is not the one being carried. If
					// every entry equals moveFood_Trans, cur_food keeps its previous value.
					if (ff != moveFood_Trans) {
						cur_food = ff;
						break;
					}
				}
			} else {
				// With zero or one preferred food, the AI has no target.
				cur_food = null;
			}
		} else {
			cur_food = null;
		}
	}
	void ChopTwoMove ()
	{
		if (AI_Push) {
			RayCastOnChopsticks (iTems_Two);
			// Each call adds 0.01, so a push from the rim to the pot centre takes 100 calls. It
			// pauses while isLoosenTwoChop is set.
			if (Chop_Two_T < 1) {
				if (!isLoosenTwoChop) {
					if (isChopTwoMoving) {
						m_AudioMgr.RevertLoosenTwoCurrentMusic ();
						isChopTwoMoving = false;
					}
					AI_push_Speed = 0.01f;
					Chop_Two_T += AI_push_Speed;
					ChopsticksTwo.transform.position = Vector3.Lerp (start_point_Two, pot.transform.position, Chop_Two_T);
					isAIPushRelease = true;
				}

			} else {
				// isAIPushRelease makes sure the loosen flag is raised only once per completed
				// push.
				if (isAIPushRelease) {
					isAIPushRelease = false;
					isLoosenTwoChop = true;
				}

			}
			RayCastOnFood (iTems_Two);
		} else {
			Vector3 cur_pos = new Vector3 (0, 0, 0);
			if (!isGetMissValue) {
				// An integer from 0 to 99 is drawn once per aim. If missBaseValue were 70, values
				// 70 to 99 would give a 30% chance of aiming at a neighbour instead.
				missValue = Random.Range (0, 100);
				isGetMissValue = true;
			}
			if (missValue >= missBaseValue) {
				if (cur_food != null) {
					if (!isGetTargetPos) {
						isGetTargetPos = true;
						missGrid_Num.Clear ();
						int center = 0;
						for (int i = 0; i < m_foodItem.Count; i++) {
							// The last slot whose local position matches the target wins, and the
							// index stays 0 if none match.
							if (cur_food.localPosition == m_foodItem [i].localPosition) {
								center = i;
							}
						}
						for (int k = 0; k < ranMoveGrid.Count; k++) {
							// Each offset is kept only if it lands inside the list and within 114
							// units of the target slot, so only adjacent cells qualify. At least
							// one candidate is needed for the pick below to index validly.
							int missGrid = center + ranMoveGrid [k];
							if (missGrid >= 0 && missGrid < m_foodItem.Count) {
								if (Vector3.Distance (m_foodItem [center].localPosition, m_foodItem [missGrid].localPosition) < 114) {
									missGrid_Num.Add (missGrid);
								}
							}
						}
						missGridNum = missGrid_Num [Random.Range (0, missGrid_Num.Count)];
					}
					cur_pos = m_foodItem [missGridNum].transform.position;
				}
			} else {
				if (cur_food != null) {
					cur_pos = cur_food.transform.position;
				}
			}

			// vec and cur_vec are unit vectors from the pot centre to the chopstick and to the aim
			// point. For a target below the centre, the chopstick lines up opposite it, so it is
			// compared with the negated x. Within ±0.02 it is aligned: the start point is stored,
			// the push begins, and the miss and target choices are redrawn next time. When y
			// equals the pot's y exactly, both blocks run.
			if (cur_food != null && cur_food.transform.position.y <= pot.transform.position.y) {
				vec = (ChopsticksTwo.transform.position - pot.transform.position) / Vector3.Distance (ChopsticksTwo.transform.position, pot.transform.position);
				cur_vec = (cur_pos- pot.transform.position) / Vector3.Distance (cur_pos, pot.transform.position);
				if (vec.x < -cur_vec.x - 0.02f)
					Two_angleMove = -level_Dic [currentLevel_ID].chopSpeed;
				else if (vec.x > -cur_vec.x + 0.02f)
					Two_angleMove = level_Dic [currentLevel_ID].chopSpeed;
				else {
					start_point_Two = ChopsticksTwo.transform.position;
					twoEular = ChopsticksTwo.transform.eulerAngles.z;
					AI_Push = true;
					Chop_Two_T = 0;
					isGetMissValue=false;
					isGetTargetPos = false;
				}
			}
			if (cur_food != null && cur_food.transform.position.y >= pot.transform.position.y) {
				vec = (ChopsticksTwo.transform.position - pot.transform.position) / Vector3.Distance (ChopsticksTwo.transform.position, pot.transform.position);
				cur_vec = (cur_pos- pot.transform.position) / Vector3.Distance (cur_pos, pot.transform.position);
				if (vec.x < cur_vec.x - 0.02f)
					Two_angleMove = -level_Dic [currentLevel_ID].chopSpeed;
				else if (vec.x > cur_vec.x + 0.02f)
					Two_angleMove = level_Dic [currentLevel_ID].chopSpeed;
				else {
					AI_Push = true;
					start_point_Two = ChopsticksTwo.transform.position;
					twoEular = ChopsticksTwo.transform.eulerAngles.z;
					Chop_Two_T = 0;
					isGetMissValue=false;
					isGetTargetPos = false;
				}
			}

			// Rotation happens only above the pot centre. With a single food left, it is further
			// limited to when nothing is being carried.
			if (ChopsticksTwo.transform.position.y > pot.transform.position.y) {
				if (currentFood.Count > 1) {
					ChopsticksTwo.transform.RotateAround (new Vector3 (pot.transform.position.x, pot.transform.position.y, 0), Vector3.forward, Two_angleMove);
				} else {
					if (moveFood_Trans == null) {
						ChopsticksTwo.transform.RotateAround (new Vector3 (pot.transform.position.x, pot.transform.position.y, 0), Vector3.forward, Two_angleMove);
					}
				}
			} else {
				if (ChopsticksTwo.transform.position.y < pot.transform.position.y && ChopsticksTwo.transform.position.x > pot.transform.position.x) {
					// A chopstick that has swung below the centre line is clamped to the rim at
					// 31/40 of Pot_Width from the centre, for example 310 units for a width of
					// 400.
					ChopsticksTwo.transform.localPosition = new Vector3 (pot.transform.localPosition.x + Pot_Width * 31 / 40, pot.transform.localPosition.y, 0);
					ChopsticksTwo.transform.eulerAngles = new Vector3 (0, 0, 90);
				}
				if (ChopsticksTwo.transform.position.y < pot.transform.position.y && ChopsticksTwo.transform.position.x < pot.transform.position.x) {
					ChopsticksTwo.transform.localPosition = new Vector3 (pot.transform.localPosition.x - Pot_Width * 31 / 40, pot.transform.localPosition.y, 0);
					ChopsticksTwo.transform.eulerAngles = new Vector3 (0, 0, -90);
				}
			}
		}
	}

	//碰触开始时执行，打Fight
	void Fight_Ani()
	{
		//暂停音乐
		m_AudioMgr.StopLoosenOneCurrentMusic ();
		m_AudioMgr.StopLoosenTwoCurrentMusic ();


		// ranDis is drawn from 50 to 99 once per spark cycle and is cleared when the fire plays.
		if (!isGetDis) {
			ranDis = Random.Range (50, 100);
			isGetDis = true;
		}
		todoOther = true;

		if (fight_push) {
			if (Chop_Two_T < 0.5) {
				// Resetting to the saved clash positions before the lerp keeps the interpolation
				// anchored to them. Each call adds 0.03, so from 0 the push ends after about 17
				// calls, at T of 0.5.
				ChopsticksTwo.transform.position = fight_pos_Two;
				ChopsticksOne.transform.position = fight_pos_One;
				if (isStartFight) {
					m_AudioMgr.PlayDynamicAudioByName (MusicType.Spark);
					AI_push_Speed = 0.03f;
					Chop_Two_T += AI_push_Speed;
					ChopsticksTwo.transform.position = Vector3.Lerp (fight_pos_Two, pot.transform.position, Chop_Two_T);
					ChopsticksOne.transform.position = Vector3.Lerp (fight_pos_One, pot.transform.position, Chop_Two_T);
				}
			} else {
				fight_push = false;
				Fight_move=0;
			}

		} else {
			// Below 0.4, new random angular steps are chosen once and the timer jumps to 0.4.
			// These steps are held until the timer passes 0.8, about 0.4 seconds, after which
			// positions are saved and another push starts.
			Fight_move += Time.deltaTime;
			float One_Move, Two_Move, ddt;
			if(Fight_move<0.4f)
			{
				// rotation.z is a quaternion component, not degrees. A tilt past a random bound
				// steers chopstick One back.
				if (ChopsticksOne.transform.rotation.z > Random.Range (0.2f, 0.5f)) {
					One_Move = -Random.Range (0f, 1f);
				}
				else if (ChopsticksOne.transform.rotation.z < Random.Range (-0.2f, -0.5f)) {
					One_Move = Random.Range (0f, 1f);
				}
				else {
					One_Move = Random.Range (-1f, 1f);
				}

				if (ChopsticksTwo.transform.position.x > pot.position.x || ChopsticksTwo.transform.rotation.z < Random.Range (0.5f, 0.9f)) {
					Two_Move = Random.Range (0f, 1f);
				} else if (ChopsticksTwo.transform.position.x < pot.position.x || ChopsticksTwo.transform.rotation.z > Random.Range (-0.5f, -0.9f)) {
					Two_Move = -Random.Range (0f, 1f);
				} else {
					// ddt is forced to exactly −1 or 1.
					ddt = Random.Range (-1f, 1f);
					if (ddt < 0)
						ddt = -1;
					else
						ddt = 1;
					Two_Move = ddt;
				}
				One_angleMove = One_Move;
				Two_angleMove = Two_Move;
				Fight_move = 0.4f;
			}
			else if(Fight_move>0.8f)
			{
				fight_push = true;
				fight_pos_One = ChopsticksOne.transform.position;
				fight_pos_Two = ChopsticksTwo.transform.position;
			}
			// PingPong runs from 0 to 3 and back with a 0.75-second period. Lerp clamps t to 1, so
			// the tips rest at their targets for two thirds of each cycle.
			float t = Mathf.PingPong (Time.time * 8, 3);
			chopOne_One.localPosition = Vector3.Lerp (new Vector3 (-50, -ranDis, 0), chopOne_One_targetVec, t);
			chopOne_Two.localPosition = Vector3.Lerp (new Vector3 (50, -ranDis, 0), chopOne_Two_targetVec, t);
			chopTwo_One.localPosition = Vector3.Lerp (new Vector3 (-50, -ranDis, 0), chopTwo_One_targetVec, t);
			chopTwo_Two.localPosition = Vector3.Lerp (new Vector3 (50, -ranDis, 0), chopTwo_Two_targetVec, t);
			// Exact equality is reached because a clamped Lerp returns the target itself.
			// isPlayPart fires the fire once per arrival, and the spark sound plays when the tips
			// leave.
			if (chopTwo_Two.localPosition == chopTwo_Two_targetVec && chopOne_One.localPosition == chopOne_One_targetVec) {
				if (!isPlayPart) {
					fire.gameObject.SetActive (true);
					fire.transform.GetComponent<ParticleSystem> ().Stop ();
					fire.transform.GetComponent<ParticleSystem> ().Play ();
					isPlayPart = true;
					isGetDis = false;
					isPlaySpark=true;
				}
			} else {
				isPlayPart = false;
				if(isPlaySpark)
				{
					m_AudioMgr.PlayDynamicAudioByName (MusicType.Spark);
					isPlaySpark = false;
				}
			}

			if(ChopsticksTwo.transform.position.y>pot.transform.position.y)
			{
				ChopsticksTwo.transform.RotateAround(new Vector3(pot.transform.position.x,pot.transform.position.y,0),Vector3.forward,Two_angleMove);
			}
			else
			{
				if(ChopsticksTwo.transform.position.y<pot.transform.position.y&&ChopsticksTwo.transform.position.x>pot.transform.position.x)
				{
					// The ±0.01 offset puts the chopstick back on the rotating side of the centre
					// line, and the flipped step turns it away from the rim.
					ChopsticksTwo.transform.localPosition=new Vector3(pot.transform.localPosition.x+268.5f,pot.transform.localPosition.y+0.01f,0);
					ChopsticksTwo.transform.eulerAngles=new Vector3(0,0,90);
					Two_angleMove=1;
				}
				if(ChopsticksTwo.transform.position.y<pot.transform.position.y&&ChopsticksTwo.transform.position.x<pot.transform.position.x)
				{
					ChopsticksTwo.transform.localPosition=new Vector3(pot.transform.localPosition.x-268.5f,pot.transform.localPosition.y+0.01f,0);
					ChopsticksTwo.transform.eulerAngles=new Vector3(0,0,270);
					Two_angleMove=-1;
				}
			}

			// Chopstick One lives below the pot centre, mirroring Two.
			if(ChopsticksOne.transform.position.y<pot.transform.position.y)
			{
				ChopsticksOne.transform.RotateAround(new Vector3(pot.transform.position.x,pot.transform.position.y,0),Vector3.forward,One_angleMove);
			}
			else
			{
				if(ChopsticksOne.transform.position.y>pot.transform.position.y&&ChopsticksOne.transform.position.x>pot.transform.position.x)
				{
					ChopsticksOne.transform.localPosition=new Vector3(pot.transform.localPosition.x+268.5f,pot.transform.localPosition.y-0.01f,0);
					ChopsticksOne.transform.eulerAngles=new Vector3(0,0,90);
					One_angleMove=-1;
				}
				if(ChopsticksOne.transform.position.y>pot.transform.position.y&&ChopsticksOne.transform.position.x<pot.transform.position.x)
				{
					ChopsticksOne.transform.localPosition=new Vector3(pot.transform.localPosition.x-268.5f,pot.transform.localPosition.y-0.01f,0);
					ChopsticksOne.transform.eulerAngles=new Vector3(0,0,-90);
					One_angleMove=1;
				}
			}


		}

	}

	void CreateItems(int titleID)
	{
		m_foodItem.Clear ();
		m_MissItem.Clear ();
		m_PotAllGrid.Clear ();
		// The integer division sets the loop bound. For example, Pot_Width 600 gives grid_Num 6,
		// so i and j each run from −3 to 3, making 49 cells spaced width_Items apart around (−11,
		// 11).
		grid_Num=(int)Pot_Width/100;
		for(int i=-3;i<grid_Num/2+1;i++)
		{
			for (int j = -3; j < grid_Num / 2 + 1; j++)
			{
				GameObject m_item = new GameObject ();
				m_item.AddComponent<BoxCollider> ();
				m_item.GetComponent<BoxCollider> ().size = new Vector3 (80, 80, 0);
				m_item.transform.SetParent (pot);
				m_item.transform.localPosition =new Vector3 (i * (width_Items) - 11, j * (width_Items) +11,0);
				m_item.layer = LayerMask.NameToLayer ("Food");
				m_item.transform.localScale = Vector3.one;
				GameObject m_item2 = new GameObject ();
				m_item2.transform.SetParent (pot);
				m_item2.transform.localPosition =new Vector3 (i * (width_Items) - 11, j * (width_Items) +11,0);
				m_item2.transform.localScale = Vector3.one;
				// Distance is measured from the grid centre, not from the pot origin.
				float dis = Vector3.Distance (m_item.transform.localPosition, new Vector3 (-11, 11, 0));
				switch (titleID)
				{
				case 101:
				case 100:
					// Cells that reach past the pot radius, or lie beyond 200 units horizontally,
					// keep only their plain twin as a non-food grid cell.
					if (dis + (width_Items / 2) > Pot_Width / 2 || Mathf.Abs (m_item.transform.localPosition.x) > 200)
					{
						Destroy (m_item.gameObject);
						m_item2.transform.name="m_foodItemThree";
						m_PotAllGrid.Add (m_item2.transform);
						m_item = null;
					}
					else if (dis == Mathf.Sqrt (Mathf.Pow (width_Items * 2, 2) + Mathf.Pow (width_Items * 3, 2)) )
					{
						// This removes cells exactly 2 by 3 grid steps from the centre.
						Destroy (m_item.gameObject);
						m_item2.transform.name="m_foodItemThree";
						m_PotAllGrid.Add (m_item2.transform);
						m_item = null;
					}
					else 
					{
						// A kept slot's collider object is inactive and shares its index with its
						// twin in m_MissItem.
						m_item.SetActive (false);
						m_foodItem.Add (m_item.transform);
						m_MissItem.Add (m_item2.transform);

					}
					break;
				case 102:
					if (dis + (width_Items / 2) > Pot_Width / 2 || Mathf.Abs (m_item.transform.localPosition.x) > 200)
					{
						Destroy (m_item.gameObject);
						m_item2.transform.name="m_foodItemThree";
						m_PotAllGrid.Add (m_item2.transform);
						m_item = null;
					}
					else if (dis == Mathf.Sqrt (Mathf.Pow (width_Items * 2, 2) + Mathf.Pow (width_Items * 3, 2)) )
					{
						Destroy (m_item.gameObject);
						m_item2.transform.name="m_foodItemThree";
						m_PotAllGrid.Add (m_item2.transform);
						m_item = null;
					}
					else if (dis<114 )
					{
						// Level 102 also empties cells within 114 units of the centre, so food
						// forms a ring.
						Destroy (m_item.gameObject);
						m_item2.transform.name="m_foodItemThree";
						m_PotAllGrid.Add (m_item2.transform);
						m_item = null;
					}
					else 
					{
						m_item.SetActive (false);
						m_foodItem.Add (m_item.transform);
						m_MissItem.Add (m_item2.transform);
					}
					break;
				}
			}
		}
	}

	void DestroyFoodPrefabs()
	{
		for (int j = 0; j < m_foodItem.Count; j++)
		{
			// Only the first child of each slot is destroyed.
			if (m_foodItem [j].childCount != 0) {
				Destroy (m_foodItem [j].GetChild (0).gameObject);
			}
		}
	}

	void DestroyMoveFoodPrefabs()
	{
		for (int i = 0; i < pot.childCount; i++)
		{
			// Destroy is deferred to the end of the frame, so the child indices stay stable during
			// the loop.
			if (pot.GetChild (i).name == "MoveFood(Clone)") {
				Destroy (pot.GetChild (i).gameObject);
			}
		}
	}

	void MenuFood ()
	{
		menuFood.Clear ();
		// This draws servingCount·2 ids from the unlocked foods, and repeats are allowed. menuFood
		// is cleared first but startMenu is not, so curAllMenu counts all draws accumulated in
		// startMenu.
		for (int i = 0; i < level_Dic [currentLevel_ID].servingCount*2; i++) {
			int m_menu = curUnlockFood [Random.Range (0, curUnlockFood.Count)];
			menuFood.Add (m_menu);
			startMenu.Add (m_menu);
		}
		curAllMenu = startMenu.Count;
	}
}
