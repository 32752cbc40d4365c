using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using System;

public partial class SingleMgr : MonoBehaviour
{
    /*
     * 上菜
     */
    private void ServingFood(int curCount)
    {

        // Clears the previous round before anything is rebuilt. The resets below stop both loosen
        // music tracks, drop the held A/D/W key flags and set the chopstick and level-change
        // flags, so the new round starts from a known state.
        SingleDespawnAll();
        m_AudioMgr.StopLoosenOneCurrentMusic();
        m_AudioMgr.StopLoosenTwoCurrentMusic();
        pressA = false;
        pressD = false;
        pressW = false;
        isFoodMove = false;
        isLevelChange = true;
        isChopOneMoving = true;
        isChopTwoMoving = true;
        isPlayOneHot = true;
        isPlayTwoHot = true;

        // Cooking timers restart at zero for both menu foods and the special slot.
        foodOneCookTimer = 0;
        foodTwoCookTimer = 0;
        foodSpCookTimer = 0;

        // On every serving after the first, the two menu entries just served are dropped from the
        // front, so menuFood[0] and menuFood[1] below are the next pair. Removing index 1 before
        // index 0 keeps both indices valid. menuFood must still hold at least two entries after
        // the removal, or the lookups below throw.
        if (!isFirstServing)
        {
            menuFood.RemoveAt(1);
            menuFood.RemoveAt(0);
        }
        // Every m_MissItem is shown again; the placement loops below hide it on each cell that
        // receives food.
        for (int i = 0; i < m_MissItem.Count; i++)
        {
            m_MissItem[i].gameObject.SetActive(true);
        }

        foodSelect.Clear();
        foodSp_Alpha = 1;
        foodSp = null;

        // The per-cell lists are emptied together so that foodOne, foodOne_Num,
        // foodOneCookBadTimer and foodOne_Alpha (and the Two lists) line up by index again as the
        // assignment loop refills them in step.
        currentFood.Clear();
        currentFood_Num.Clear();
        curCookFood.Clear();
        foodOne.Clear();
        foodTwo.Clear();
        foodOne_Num.Clear();
        foodTwo_Num.Clear();
        targetGrid_List.Clear();
        foodOneCookBadTimer.Clear();
        foodTwoCookBadTimer.Clear();
        foodSpCookBadTimer = 0;

        foodOne_Alpha.Clear();
        foodTwo_Alpha.Clear();


        prefer_Food.Clear();
        // Cook and overcook thresholds come from the food table for the current pair; a menu ID
        // missing from m_Food_Dic throws here.
        foodOneCookTime = GlobalData.Instance.m_Food_Dic[menuFood[0]].cooked_Time;
        foodOneCookBadTime = GlobalData.Instance.m_Food_Dic[menuFood[0]].cooked_bad_Time;
        foodTwoCookTime = GlobalData.Instance.m_Food_Dic[menuFood[1]].cooked_Time;
        foodTwoCookBadTime = GlobalData.Instance.m_Food_Dic[menuFood[1]].cooked_bad_Time;

        ranNum.Clear();
        // Number of advantage cells, truncated by the cast: fillingValue 10 with advantageRatio
        // 0.35 gives 3.5, which becomes 3.
        advantageGrid = (int)(fillingValue * level_Dic[currentLevel_ID].advantageRatio);


        //放在vip格子上的食物
        while (ranNum.Count < advantageGrid)
        {
            // Draws cells from the title's advantage list until advantageGrid distinct ones are
            // picked, redrawing on duplicates. Because these go into ranNum first, they are the
            // first cells handed out in the assignment loop.
            int ranAdvantageGrid = title_Dic[0].advantageGrid[UnityEngine.Random.Range(0, title_Dic[0].advantageGrid.Count)];
            if (!ranNum.Contains(ranAdvantageGrid))
            {
                ranNum.Add(ranAdvantageGrid);
                //任何食物不再该位置生成
                m_MissItem[ranAdvantageGrid].gameObject.SetActive(false);

            }
            else
            {
                continue;
            }
        }
        // The remaining cells up to fillingValue are drawn from the whole grid, skipping cells
        // already picked and every advantage cell, so the advantage list supplies only the first
        // advantageGrid entries.
        if (ranNum.Count == advantageGrid)
        {
            while (ranNum.Count < fillingValue)
            {
                //最后放食物
                int ranGrid = UnityEngine.Random.Range(0, m_foodItem.Count);

                if (!ranNum.Contains(ranGrid) && !title_Dic[0].advantageGrid.Contains(ranGrid))
                {
                    ranNum.Add(ranGrid);
                    m_MissItem[ranGrid].gameObject.SetActive(false);
                }
                else
                {
                    continue;
                }
            }
        }



        // isSpFoodAppear is indexed by the serving count. When a special food may appear, a roll
        // in 0–99 is stored in spValue and one fewer regular food is planned, so a cell is left
        // for it.
        if (isSpFoodAppear[curCount])      //当特殊食物出现时
        {
            //生成特殊食物的机会值
            spValue = UnityEngine.Random.Range(0, 100);
            //火锅苑的特饮菜和两个物品数量保持一致
            if (title_Dic[0].ID == 101)
            {
                // For title 101 both counts use the second menu food's probability over
                // fillingValue - 1 cells; e.g. fillingValue 9 and probability 0.5 give 4 and 4,
                // which leaves the ninth cell for the special food.
                foodSelect.Add(Mathf.RoundToInt((fillingValue - 1) * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability));
                foodSelect.Add(Mathf.RoundToInt((fillingValue - 1) * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability));
            }
            else
            {
                //以食物出现的概率产生相应的食物
                foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[0]].food_probability));
                // Otherwise the second count is reduced by one; e.g. fillingValue 10 with
                // probabilities 0.5 and 0.5 give 5 and 4, so the tenth cell gets the special food.
                foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability) - 1);
            }
        }
        else//不同时产生出现，而且特殊食物出现概率由自己决定
        {
            // Without a special food both counts use the full fillingValue, and spValue is not
            // rolled.
            foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[0]].food_probability));
            foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability));
        }
        // Walks the picked cells in pick order: the first foodSelect[0] get menu food one, the
        // next foodSelect[1] get menu food two, and any after that get a special food. Each cell's
        // GameObject name is set to the food ID, which the spawn loop parses back.
        for (int i = 0; i < ranNum.Count; i++)
        {
            if (i + 1 <= foodSelect[0])
            {
                m_foodItem[ranNum[i]].name = menuFood[0].ToString();
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[menuFood[0]]);
                foodOne.Add(m_foodItem[ranNum[i]]);
                foodOne_Num.Add(ranNum[i]);
                foodOneCookBadTimer.Add(0);
                foodOne_Alpha.Add(1);

            }
            else if (i + 1 > foodSelect[0] && i + 1 <= foodSelect[0] + foodSelect[1])
            {
                m_foodItem[ranNum[i]].name = menuFood[1].ToString();
                curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[menuFood[1]]);
                foodTwo.Add(m_foodItem[ranNum[i]]);
                foodTwo_Num.Add(ranNum[i]);
                foodTwoCookBadTimer.Add(0);
                foodTwo_Alpha.Add(1);
            }
            else
            {
                // spValue (0–99) is compared against cumulative thresholds: below value_10023
                // picks 10023, then below value_10024 picks 10024, below value_10025 picks 10025,
                // and anything else 10026. foodSp and foodSp_Num hold the last cell assigned in
                // this branch.
                if (spValue >= 0 && spValue < value_10023)
                {
					//烧龙牌，水果拼盘2
                    m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10023].ID.ToString();
                    curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10023]);
                    foodSp = m_foodItem[ranNum[i]];
                    foodSp_Num = ranNum[i];
                    foodSpCookTime = GlobalData.Instance.m_Food_Dic[10023].cooked_Time;
                    foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10023].cooked_bad_Time;
                    foodSpCookBadTimer = 0;
                }
                else if (spValue >= value_10023 && spValue < value_10024)
                {
					//松仁玉米，水果拼盘1
                    m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10024].ID.ToString();
                    curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10024]);
                    foodSp = m_foodItem[ranNum[i]];
                    foodSp_Num = ranNum[i];
                    foodSpCookTime = GlobalData.Instance.m_Food_Dic[10024].cooked_Time;
                    foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10024].cooked_bad_Time;
                    foodSpCookBadTimer = 0;
                }
                else if (spValue >= value_10024 && spValue < value_10025)
                {
					//白灼西兰花，素什锦
                    m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10025].ID.ToString();
                    curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10025]);
                    foodSp = m_foodItem[ranNum[i]];
                    foodSp_Num = ranNum[i];
                    foodSpCookTime = GlobalData.Instance.m_Food_Dic[10025].cooked_Time;
                    foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10025].cooked_bad_Time;
                    foodSpCookBadTimer = 0;
                }
                else
                {
					//小葱拌豆腐，鲜笋上素2
                    m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10026].ID.ToString();
                    curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10026]);
                    foodSp = m_foodItem[ranNum[i]];
                    foodSp_Num = ranNum[i];
                    foodSpCookTime = GlobalData.Instance.m_Food_Dic[10026].cooked_Time;
                    foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10026].cooked_bad_Time;
                    foodSpCookBadTimer = 0;
                }
            }
            // Moving each used cell to the end of its parent's children makes it draw above the
            // unused cells in the UI.
            m_foodItem[ranNum[i]].transform.SetAsLastSibling();
        }
        #region 冒泡排序 
        // Bubble sort orders ranNum by cell height, highest localPosition.y first. It runs after
        // assignment, so it changes only the order of ranNum, not which food sits in which cell.
        int getTemp;
        for (int i = 0; i < ranNum.Count - 1; i++)
        {
            for (int j = 0; j < ranNum.Count - 1 - i; j++)
            {
                if (m_foodItem[ranNum[j]].transform.localPosition.y < m_foodItem[ranNum[j + 1]].transform.localPosition.y)
                {
                    getTemp = ranNum[j];
                    ranNum[j] = ranNum[j + 1];
                    ranNum[j + 1] = getTemp;
                }
            }
        }
        #endregion

        //生成食物
        for (int i = 0; i < curCookFood.Count; i++)
        {
            // curCookFood is keyed by cell transform; the name set above is parsed back into the
            // food ID, so the name has to stay a plain integer string.
            Transform foodTrans = curCookFood.ElementAt(i).Key;
            int getFoodType = int.Parse(foodTrans.gameObject.name);
            foodTrans.gameObject.SetActive(true);
            // The foodInPot copy becomes the cell's child; FoodMove relies on this child as
            // GetChild(0) and treats childCount 0 as a free cell.
            GameObject tempFood = Instantiate(foodInPot, foodTrans);
            tempFood.transform.localScale = Vector3.one;
			tempFood.transform.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[getFoodType].food_Spr_Normal;
            tempFood.transform.GetComponent<Image>().preserveAspect = true;
            tempFood.transform.GetComponent<Image>().SetNativeSize();
            foodTrans.transform.localScale = new Vector3(1, 1, 1);
            // A random rotation of 0–359 degrees and a random controller from diveAnimation vary
            // each piece; with an empty diveAnimation, Random.Range(0, 0) returns 0 and the index
            // throws.
            tempFood.transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0, 360));
            tempFood.GetComponent<Animator>().runtimeAnimatorController = diveAnimation[UnityEngine.Random.Range(0, diveAnimation.Count)];
        }
        // Both menu foods always enter cooking; the special slot does so only when a special cell
        // was assigned.
        foodTwoCookMgr = FoodTwoCookMgr.cooking;
        foodOneCookMgr = FoodOneCookMgr.cooking;
        if (foodSp != null)
        {
            foodSpCookMgr = FoodSpCookMgr.cooking;
        }
        // From now on ServingFood trims menuFood. Priority runs last, after every list above is
        // filled.
        isFirstServing = false;
        Priority();
    }



    /*
     * 得到规定随机的几个格子
     */
    private List<int> GetRanMoveGridList(int titleId)
    {
        // Returns index offsets that FoodMove adds to a cell index to find candidate cells; titles
        // 100 and 101 share one set and 102 uses smaller offsets. Any other title leaves
        // ranMoveGrid as it was and returns that.
        switch (titleId)
        {
            case 100:
                ranMoveGrid = new List<int>() { -8, -7, -6, -5, -1, 1, 5, 6, 7, 8 };
                break;
            case 101:
                ranMoveGrid = new List<int>() { -8, -7, -6, -5, -1, 1, 5, 6, 7, 8 };
                break;
            case 102:
                ranMoveGrid = new List<int>() { -6, -5, -4, -3, -1, 1, 3, 4, 5, 6 };
                break;
        }
        // The result is also kept in the field ranMoveGrid, which FoodMove reads directly instead
        // of calling this method.
        return ranMoveGrid;
    }
    /*
     * 移动随机的食物
     */
    private void FoodMove()
    {
        if (currentFood.Count != 0 && !todoOther)
        {
            //第一次默认等待第一个食物的血量变化
            if (selectTime < selectTimer)
            {
                // Waits selectTimer seconds before each move attempt; getMove stays false during
                // the wait, so a new roll happens afterwards.
                selectTime += Time.deltaTime;
                getMove = false;
            }
            else
            {
                if (!getMove)
                {
                    // With one food or none left, no roll is made and the timer stays expired, so
                    // this branch is checked again on each call.
                    if (currentFood.Count > 1)
                    {
                        //概率挑选出可以移动的随机食物
                        int curSelectMoveP = UnityEngine.Random.Range(0, 100);
                        // A roll in 0–99 below the level's foodMoveChance starts a move, so
                        // foodMoveChance 30 gives a 30% chance per attempt; a failed roll restarts
                        // the wait.
                        if (curSelectMoveP < level_Dic[currentLevel_ID].foodMoveChance)
                        {
                            getMove = true;
                            if (!isGetMoveFood)
                            {
                                targetGrid_List.Clear();
                                // A random tracked cell index is picked, then its transform and
                                // food data are looked up in currentFood by comparing local
                                // positions, since currentFood is keyed by transform while
                                // currentFood_Num holds indices.
                                int ranMove_Num = UnityEngine.Random.Range(0, currentFood_Num.Count);
                                moveFood_Num = currentFood_Num[ranMove_Num];
                                try
                                {
                                    for (int w = 0; w < currentFood.Count; w++)
                                    {
                                        if (m_foodItem[moveFood_Num].localPosition == currentFood.ElementAt(w).Key.localPosition)
                                        {
                                            moveFood_Trans = currentFood.ElementAt(w).Key;
                                            moveFood_Food = currentFood.ElementAt(w).Value;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // If the lookup throws, that index is dropped from
                                    // currentFood_Num and the attempt is abandoned until the next
                                    // wait ends.
                                    print(ex);
                                    currentFood_Num.Remove(moveFood_Num);
                                    selectTime = 0;
                                    getMove = false;
                                    return;
                                }

                                // Candidate targets come from each ranMoveGrid offset applied to
                                // the source index, kept only when the result lies inside
                                // m_foodItem, has no child and is under 114 local units from the
                                // source.
                                for (int i = 0; i < ranMoveGrid.Count; i++)
                                {
                                    int getMoveTargetGrid = moveFood_Num + ranMoveGrid[i];

                                    if (getMoveTargetGrid >= 0 && getMoveTargetGrid < m_foodItem.Count)
                                    {
                                        if (m_foodItem[getMoveTargetGrid].childCount == 0 && Vector3.Distance(m_foodItem[moveFood_Num].localPosition, m_foodItem[getMoveTargetGrid].localPosition) < 114)
                                        {
                                            targetGrid_List.Add(getMoveTargetGrid);
                                        }
                                    }
                                }
                                // With no free candidate the move is dropped and the wait starts
                                // again.
                                if (targetGrid_List.Count == 0)
                                {
                                    selectTime = 0;
                                    getMove = false;
                                    return;
                                }
                                // isGetMoveFood keeps this target across frames until the food
                                // arrives, and no new pick is made meanwhile.
                                targetGrid_Num = targetGrid_List[UnityEngine.Random.Range(0, targetGrid_List.Count)];
                                isGetMoveFood = true;
                            }
                        }
                        else
                        {
                            selectTime = 0;
                        }
                    }
                }
            }

            if (isGetMoveFood)
            {
                // The move only advances while the source cell is active.
                if (moveFood_Trans.gameObject.activeSelf)
                {
                    // Runs once per move: a moveFood clone under pot copies the food's sprite and
                    // rotation, gets a panel tint chosen by title, and is placed first among pot's
                    // children, so it draws behind them. The real image is hidden and the cell
                    // sits on layer 0 until the food lands.
                    if (!isSetParent)
                    {
                        moveFoodClo = Instantiate(moveFood, pot).transform;
                        moveFoodClo.gameObject.SetActive(false);
                        moveFoodClo.localScale = Vector3.one;
                        moveFoodClo.localPosition = moveFood_Trans.localPosition;
                        moveFoodClo.SetAsFirstSibling();
                        Transform MoveFoodTran = moveFoodClo.Find("MoveFood");
                        MoveFoodTran.GetComponent<Image>().sprite = moveFood_Trans.GetChild(0).GetComponent<Image>().sprite;
                        if (title_Dic[0].ID == 101)
                        {
                            MoveFoodTran.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 100)
                        {
                            MoveFoodTran.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 102)
                        {
                            MoveFoodTran.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                        }
                        MoveFoodTran.eulerAngles = moveFood_Trans.GetChild(0).eulerAngles;
                        MoveFoodTran.GetComponent<Image>().preserveAspect = true;
                        MoveFoodTran.GetComponent<Image>().SetNativeSize();
                        moveFood_Trans.GetChild(0).gameObject.SetActive(false);
                        moveFood_Trans.gameObject.layer = 0;
                        isSetParent = true;
                    }

                    if (moveFoodClo != null)
                    {
                        // While the clone travels, the source cell shows its m_MissItem again.
                        m_MissItem[moveFood_Num].gameObject.SetActive(true);
                        // TargetDistante is measured from the source cell, which does not move, so
                        // it is the full trip length on every frame.
                        float TargetDistante = Vector3.Distance(moveFood_Trans.localPosition, m_foodItem[targetGrid_Num].localPosition);

                        moveFoodClo.gameObject.SetActive(true);
                        // The clone moves 10 local units per second; MoveTowards never overshoots,
                        // so the clone ends exactly on the target position, which the equality
                        // check below relies on.
                        moveFoodClo.localPosition = Vector3.MoveTowards(moveFoodClo.localPosition, m_foodItem[targetGrid_Num].localPosition, Time.deltaTime * 10f);

                        float targetDistanceLast = Vector3.Distance(moveFoodClo.localPosition, m_foodItem[targetGrid_Num].localPosition);
                        // The clone spins at 50 degrees per second near the end: within the last
                        // 30% for a trip of exactly width_Items, within the last 20% for longer
                        // trips. A 110-unit trip longer than width_Items spins for its last 22
                        // units; shorter trips do not spin.
                        if (TargetDistante == width_Items)
                        {
                            if (targetDistanceLast <= TargetDistante * 0.3f && targetDistanceLast != 0)
                            {
                                moveFoodClo.Rotate(Vector3.forward * Time.deltaTime * 50);
                            }
                        }
                        else if (TargetDistante > width_Items)
                        {
                            if (targetDistanceLast <= TargetDistante * 0.2f && targetDistanceLast != 0)
                            {
                                moveFoodClo.Rotate(Vector3.forward * Time.deltaTime * 50);
                            }
                        }
                        // On arrival the food image is reparented to the target cell, which takes
                        // the source's sibling index and its food-ID name.
                        if (moveFoodClo.localPosition == m_foodItem[targetGrid_Num].localPosition)
                        {
                            moveFood_Trans.gameObject.SetActive(false);
                            moveFood_Trans.GetChild(0).SetParent(m_foodItem[targetGrid_Num]);
                            m_foodItem[targetGrid_Num].SetSiblingIndex(moveFood_Trans.GetSiblingIndex());
                            m_foodItem[targetGrid_Num].name = moveFood_Trans.name;
                            // currentFood is keyed by transform, so its entry is removed here and
                            // re-added under the target cell later with the same food data;
                            // currentFood_Num is rewritten in place at the same index, keeping its
                            // order.
                            currentFood.Remove(moveFood_Trans);
                            for (int k = 0; k < currentFood_Num.Count; k++)
                            {

                                if (currentFood_Num[k] == moveFood_Num)
                                {
                                    currentFood_Num.RemoveAt(k);
                                    currentFood_Num.Insert(k, targetGrid_Num);
                                }
                            }
                            // prefer_Food, foodOne, foodTwo and foodSp are matched by the source
                            // cell's local position, not by reference, and the target cell is put
                            // in the same slot, so parallel lists stay aligned.
                            for (int m = 0; m < prefer_Food.Count; m++)
                            {
                                if (prefer_Food[m].localPosition == moveFood_Trans.localPosition)
                                {
                                    prefer_Food.RemoveAt(m);
                                    prefer_Food.Insert(m, m_foodItem[targetGrid_Num]);
                                }
                            }


                            for (int j = 0; j < foodOne.Count; j++)
                            {
                                if (foodOne[j].localPosition == moveFood_Trans.localPosition)
                                {
                                    foodOne.RemoveAt(j);
                                    foodOne.Insert(j, m_foodItem[targetGrid_Num]);
                                }
                            }
                            for (int j = 0; j < foodTwo.Count; j++)
                            {
                                if (foodTwo[j].localPosition == moveFood_Trans.localPosition)
                                {
                                    foodTwo.RemoveAt(j);
                                    foodTwo.Insert(j, m_foodItem[targetGrid_Num]);
                                }
                            }
                            if (foodSp != null)
                            {
                                if (foodSp.localPosition == moveFood_Trans.localPosition)
                                {
                                    foodSp = m_foodItem[targetGrid_Num];
                                }
                            }
                            // From here moveFood_Trans refers to the target cell; the source stays
                            // inactive with its m_MissItem shown.
                            moveFood_Trans = m_foodItem[targetGrid_Num];

                            // The target hides its m_MissItem, shows the image and goes back to
                            // m_FoodLayer.
                            m_MissItem[targetGrid_Num].gameObject.SetActive(false);
                            moveFood_Trans.GetChild(0).gameObject.SetActive(true);
                            moveFood_Trans.gameObject.layer = m_FoodLayer;
                            moveFood_Trans.gameObject.SetActive(true);
                            currentFood.Add(moveFood_Trans, moveFood_Food);
                            Destroy(moveFoodClo.gameObject);
                            // With one food left, cur_food is set to it.
                            if (currentFood.Count <= 1)
                            {
                                cur_food = currentFood.ElementAt(0).Key;
                            }
                            // All move flags reset, so the next attempt waits a full selectTimer
                            // again.
                            moveFood_Trans = null;
                            isGetMoveFood = false;
                            selectTime = 0;
                            isSetParent = false;
                            getMove = false;
                            targetGrid_List.Clear();
                        }
                    }
                }
            }
        }
    }
    /*
     * 射线判断
     */
    private void RayCastOnChopsticks(Transform chopsticks)
    {

        // The ray starts at the world origin and points along chopsticks.position, used as a
        // direction; Physics.Raycast reports the closest collider, and only the two chopstick tags
        // react.
        Ray ray = new Ray(new Vector3(0, 0, 0), chopsticks.position);
        Debug.DrawRay(new Vector3(0, 0, 0), chopsticks.position);
        // isHit latches after one decision, so later calls do nothing until isHit is cleared.
        if (!isHit)
        {
            RaycastHit hitTarget;
            if (Physics.Raycast(ray, out hitTarget))
            {
                if (hitTarget.collider.gameObject.tag == "Chopone" || hitTarget.collider.gameObject.tag == "Choptwo")
                {
                    if (!isGetHit)
                    {
                        // hitChance is rolled once per isGetHit cycle and reused on later frames,
                        // so the outcome stays the same while the ray keeps hitting.
                        hitChance = UnityEngine.Random.Range(0, 100);
                        isGetHit = true;
                    }
                    // A roll below beatValue sends one chopstick back; a roll at or above it opens
                    // the contest through Chop_Fight.
                    if (hitChance < beatValue)
                    {
                        // Every outcome also needs both chopsticks idle per the now_, Eat, EatSp
                        // and isLoosen flags; this branch additionally waits while either Beatk
                        // flag is set.
                        if (!OneBeatk && !TwoBeatk)
                        {
                            // The chopstick whose local x is closer to zero is sent back through
                            // its backStart state.
                            if (Mathf.Abs(ChopsticksOne.localPosition.x) < Mathf.Abs(ChopsticksTwo.localPosition.x))
                            {
                                if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
                                {
                                    isHit = true;
                                    oneBack = OneBack.backStart;
                                }
                            }
                            else if (Mathf.Abs(ChopsticksOne.localPosition.x) > Mathf.Abs(ChopsticksTwo.localPosition.x))
                            {
                                if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
                                {
                                    isHit = true;
                                    twoBack = TwoBack.backStart;
                                }
                            }
                            else if (Mathf.Abs(ChopsticksOne.localPosition.x) == Mathf.Abs(ChopsticksTwo.localPosition.x))
                            {
                                // On an exact tie the same roll picks the side; since hitChance is
                                // already below beatValue, beatValue 60 sends chopstick one back
                                // for rolls 0–50 and chopstick two for 51–59.
                                if (hitChance <= 50)
                                {
                                    if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
                                    {
                                        isHit = true;
                                        oneBack = OneBack.backStart;
                                    }
                                }
                                else
                                {
                                    if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
                                    {
                                        isHit = true;
                                        twoBack = TwoBack.backStart;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop && !EatSpOne && !EatSpTwo)
                        {
                            isHit = true;
                            Chop_Fight();
                        }
                    }
                }
            }
        }
    }
    /*
     * 使筷子回去
     */
    private void Chop_back(Transform chopsticks)
    {
        // Resets the given chopstick to its start point and zeroes its timer. The Beatk flags mark
        // the opposite one, so backing chopstick one sets TwoBeatk and clears OneBeatk. Only
        // chopstick one sets isPush_One, and any other transform changes nothing.
        if (chopsticks == ChopsticksOne)
        {
            OneBeatk = false;
            TwoBeatk = true;
            ChopsticksOne.transform.position = start_point_One;
            Chop_One_T = 0;
            isPush_One = true;
        }
        else if (chopsticks == ChopsticksTwo)
        {
            OneBeatk = true;
            TwoBeatk = false;
            ChopsticksTwo.transform.position = start_point_Two;
            Chop_Two_T = 0;
        }
    }
    /*
     * 筷子之间的切换
     */
    private void Chop_Chop()
    {
        // distanceOne is start_point_One.x minus the pot's x and distanceTwo is the pot's x minus
        // start_point_Two.x, whichever side each point is on.
        float distanceOne = 0;
        float distanceTwo = 0;
        //计算当前位置到锅中心的距离
        if (start_point_One.x < pot.transform.position.x)
            distanceOne = start_point_One.x - pot.transform.position.x;
        else
            distanceOne = start_point_One.x - pot.transform.position.x;
        //计算当前位置到锅中心的距离
        if (start_point_Two.x < pot.transform.position.x)
            distanceTwo = pot.transform.position.x - start_point_Two.x;
        else
            distanceTwo = pot.transform.position.x - start_point_Two.x;

        // A difference above 30 sends chopstick one back, below -30 sends chopstick two back, and
        // anything else opens the contest; e.g. pot x 0, start one x 50 and start two x 100 give
        // 50 - (-100) = 150, so chopstick one goes back. Each outcome needs both chopsticks idle.
        if (distanceOne - distanceTwo > 30)
        {
            if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop)
            {
                oneBack = OneBack.backStart;
            }
        }
        else if (distanceOne - distanceTwo < -30)
        {
            if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop)
            {
                twoBack = TwoBack.backStart;
            }
        }
        else
        {
            if (!now_One && !now_Two && !EatChopOne && !EatChopTwo && !isLoosenOneChop && !isLoosenTwoChop)
            {
                Chop_Fight();
            }
        }
    }
    /*
     * 打开对抗界面
     */
    private void Chop_Fight()
    {
        todoOther = true;
        fight = true;
        isLoosenTwoChop = false;

        fight_init = false;
        Chop_Two_T = 0;
        ChopTwo_Loosen_Time = 0;
        Chop_One_T = 0;
        ChopOne_Loosen_Time = 0;
        // With no panel assigned the fight state is still set, but nothing is shown.
        if (fight_Trans == null)
        {
            return;
        }
        fight_Trans.gameObject.SetActive(true);
        fight_Trans.SetAsLastSibling();
        // The progress scrollbar starts at 0.5, the middle of its 0–1 range.
        fight_Trans.transform.Find("Progress").GetComponent<Scrollbar>().value = 0.5f;
    }



}
