/*
 * Runs the soup pot: it builds a grid of collider cells, deals menu foods into random cells,
 * slides foods between nearby cells, retracts the chopsticks and detects when the two chopsticks
 * collide. CreateItems must run first, because the index numbers used by ranNum, currentFood_Num,
 * foodOne_Num, moveFood_Num and targetGrid_Num all point into the m_foodItem list it fills.
 * MenuFood fills menuFood, and each ServingFood call uses the first two entries as food one and
 * food two. ServingFood then fills curCookFood, foodOne, foodTwo and foodSp. FoodMove reads
 * currentFood and the neighbour offsets that GetRanMoveGridList stores in ranMoveGrid, and it
 * rewrites those lists whenever a food changes cell.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

public partial class LayOutCtrl : MonoBehaviour
{
    /// <summary>
    /// 固定刷新
    /// </summary>
    private void FixedUpdate()
    {
        // Each timer counts up only while its state is reset and switches to resetOver once it
        // reaches one second. Inside FixedUpdate, Time.deltaTime returns the fixed step, so a 0.02
        // step needs about 50 steps. Nothing here sets resetOneTimer back to zero, so once it has
        // reached 1 any later reset state ends on the next step.
        switch (resetOne)
        {
            case ResetOne.reset:
                if (resetOneTimer < 1f)
                {
                    resetOneTimer += Time.deltaTime;
                }
                else
                {
                    resetOne = ResetOne.resetOver;
                }
                break;

            case ResetOne.resetOver:

                break;
        }

        // This second timer works the same way as the first, and neither timer affects the other.
        switch (resetTwo)
        {
            case ResetTwo.reset:
                if (resetTwoTimer < 1f)
                {
                    resetTwoTimer += Time.deltaTime;
                }
                else
                {
                    resetTwo = ResetTwo.resetOver;
                }
                break;

            case ResetTwo.resetOver:

                break;
        }
    }

    /// <summary>
    /// 一号筷子回缩
    /// </summary>
    private void OneBeBack()
    {
        // Meant to be called once per frame while the retraction runs. The speed starts at 80 and
        // drops by 25 per second, so it falls below 5 after about 3 seconds of calls. During that
        // time the chopstick slides down more and more slowly and spins at 800 degrees per second.
        if (speed_One_move > 1f)
        {
            speed_One_move -= Time.deltaTime * 25;
        }
        ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * speed_One_move, 0);
        ChopsticksOne.eulerAngles -= new Vector3(0, 0, Time.deltaTime * 800);
        // When the retraction ends, the chopstick snaps back to its stored origin and rotation, so
        // small per-frame drift never builds up.
        if (speed_One_move < 5)
        {
            ChopsticksOne.transform.position = One_origin;
            ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 0);
            OneBeatk = false;
            isPlayPart = false;
            isOneBeBack = false;
            // Setting the speed back to 80 makes the next retraction begin at full speed. Clearing
            // isGetHit and isHit lets RayCastOnChopsticks detect and roll for a new collision.
            speed_One_move = 80;
            isGetHit = false;
            isHit = false;
            // A retraction ends chopstick one's combo, and the combo display is hidden only if a
            // combo was actually running.
            if (combo_One > 0)
            {
                combo_One = 0;
                comboOne.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// 二号筷子回缩
    /// </summary>
    private void TwoBeBack()
    {
        // Mirrors OneBeBack with the signs flipped: chopstick two moves up, rotates in the
        // positive direction, and comes to rest at 180 degrees on z instead of 0.
        if (speed_Two_move > 1f)
        {
            speed_Two_move -= Time.deltaTime * 25;
        }
        ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * speed_Two_move, 0);
        ChopsticksTwo.eulerAngles += new Vector3(0, 0, Time.deltaTime * 800);
        if (speed_Two_move < 5)
        {
            ChopsticksTwo.transform.position = Two_origin;
            ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 180);
            TwoBeatk = false;
            isPlayPart = false;
            isTwoBeBack = false;
            speed_Two_move = 80;
            isGetHit = false;
            isHit = false;
            if (combo_Two > 0)
            {
                combo_Two = 0;
                comboTwo.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 创建汤盘格子
    /// </summary>
    /// <param name="titleID">品牌ID</param>
    private void CreateItems(int titleID)
    {
        // Cells are appended in column order: the outer loop walks x and the inner loop walks y.
        // So the index offsets in ranMoveGrid depend on how many cells each column keeps.
        m_foodItem.Clear();
        // The column count is truncated. For example, a Pot_Width of 700 gives 7, and 7/2 + 1 = 4,
        // so i and j each run from -3 to 3, giving 49 candidate cells before filtering.
        grid_Num = (int)Pot_Width / 100;
        for (int i = -3; i < grid_Num / 2 + 1; i++)
        {
            for (int j = -3; j < grid_Num / 2 + 1; j++)
            {
                GameObject foodItemPos = new GameObject();
                foodItemPos.AddComponent<BoxCollider>();
                foodItemPos.GetComponent<BoxCollider>().size = new Vector3(80, 80, 0);
                foodItemPos.transform.SetParent(pot);
                // The grid is shifted by (-11, 11). For example, i = 1 and j = -2 put a cell at
                // (width_Items - 11, -2 * width_Items + 11).
                foodItemPos.transform.localPosition = new Vector3(i * width_Items - 11, j * width_Items + 11, 0);
                foodItemPos.layer = LayerMask.NameToLayer("Food");
                foodItemPos.transform.localScale = Vector3.one;
                // Distance is measured from the (0,0) cell, which sits at (-11, 11), so the
                // circular cut is centred on the grid rather than on the pot's origin.
                float distance = Vector3.Distance(foodItemPos.transform.localPosition, new Vector3(-11, 11, 0));
                if (titleID == 101 || titleID == 100)
                {
                    // A cell is kept only if its whole half-width fits inside the pot radius and
                    // it stays within 200 of the x axis. With a Pot_Width of 700, a cell is kept
                    // only when distance + width_Items/2 ≤ 350.
                    if (((distance + width_Items / 2) > Pot_Width / 2) || (Mathf.Abs(foodItemPos.transform.localPosition.x) > 200))
                    {
                        Destroy(foodItemPos.gameObject);
                        foodItemPos = null;
                        continue;
                    }
                    // Removes the cells whose distance equals that of grid offsets (±2,±3) or
                    // (±3,±2).
                    if (distance == (Mathf.Sqrt(Mathf.Pow(width_Items * 2, 2) + Mathf.Pow(width_Items * 3, 2))))
                    {
                        Destroy(foodItemPos.gameObject);
                        foodItemPos = null;
                        continue;
                    }
                    else
                    {
                        // Surviving cells stay inactive until ServingFood places food in them.
                        // Only title IDs 100, 101 and 102 add cells to m_foodItem.
                        foodItemPos.SetActive(false);
                        m_foodItem.Add(foodItemPos.transform);
                        m_foodItemPos.Add(foodItemPos.transform.position);
                    }
                }
                else if (titleID == 102)
                {

                    if (((distance + width_Items / 2) > Pot_Width / 2) || (Mathf.Abs(foodItemPos.transform.localPosition.x) > 200))
                    {
                        Destroy(foodItemPos.gameObject);
                        foodItemPos = null;
                        continue;
                    }
                    if (distance == (Mathf.Sqrt(Mathf.Pow(width_Items * 2, 2) + Mathf.Pow(width_Items * 3, 2))))
                    {
                        Destroy(foodItemPos.gameObject);
                        foodItemPos = null;
                        continue;
                    }
                    else if (distance < 114)
                    {
                        // Title 102 also drops every cell closer than 114 to the centre cell,
                        // which leaves the middle of the pot empty.
                        Destroy(foodItemPos.gameObject);
                        foodItemPos = null;
                        continue;
                    }
                    else
                    {
                        foodItemPos.SetActive(false);
                        m_foodItem.Add(foodItemPos.transform);
                        m_foodItemPos.Add(foodItemPos.transform.position);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 销毁汤盘食材
    /// </summary>
    private void DestroyFoodPrefabs()
    {
        // Only the food image under each cell is removed; the cells themselves stay in m_foodItem
        // for the next serving.
        for (int i = 0; i < m_foodItem.Count; i++)
        {
            if (m_foodItem[i].childCount == 0)
            {
                continue;
            }
            // Destroy is deferred to the end of the frame, so childCount still reads as non-zero
            // during the same frame.
            Destroy(m_foodItem[i].GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// 销毁移动食材
    /// </summary>
    private void DestroyMoveFoodPrefabs()
    {
        // Matches clones of the MoveFood prefab by the default name Instantiate gives them, which
        // covers the clones that FoodMove creates under pot. Because Destroy is deferred, removing
        // children here does not shift the indices during this loop.
        for (int i = 0; i < pot.childCount; i++)
        {
            if (pot.GetChild(i).name == "MoveFood(Clone)")
            {
                Destroy(pot.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// 食材优先级
    /// </summary>
    private void Priority()
    {
        for (int i = 0; i < currentFood.Count; i++)
        {
            Transform trans = currentFood.ElementAt(i).Key;
            Food food = currentFood.ElementAt(i).Value;
        }
    }

    /// <summary>
    /// 食材菜单
    /// </summary>
    private void MenuFood()
    {
        // Draws Serving_Max * 2 food IDs, with replacement, so the same ID can appear more than
        // once. Each serving uses two IDs; for example, a Serving_Max of 5 yields 10 IDs for 5
        // servings. curUnlockFood must not be empty, because Random.Range(0, 0) returns 0 and
        // indexing an empty list throws.
        menuFood.Clear();
        for (int i = 0; i < GlobalData.Instance.m_SettingInfo.Serving_Max * 2; i++)
        {
            int ran = curUnlockFood[UnityEngine.Random.Range(0, curUnlockFood.Count)];
            menuFood.Add(ran);                                                          //可以上菜的列表加载ID.
            startMenu.Add(GlobalData.Instance.m_Food_Dic[ran].name_CN);                 //开局顶部菜单栏 加载ID.
        }
        // startMenu is not cleared here, so curAllMenu counts every entry added across all calls.
        curAllMenu = startMenu.Count;
    }

    /// <summary>
    /// 上菜
    /// </summary>
    private void ServingFood()
    {
        // Clears all per-serving state before dealing food, so the lists and timers of the
        // previous serving cannot leak into this one.
        DoubleDespawnAll();
        m_AudioMgr.StopLoosenOneCurrentMusic();
        m_AudioMgr.StopLoosenTwoCurrentMusic();

        isFoodMove = false;//不移动
        isLevelChange = true;
        isGetHit = false;
        isHit = false;
        foodOneCookTimer = 0;
        foodTwoCookTimer = 0;
        foodSpCookTimer = 0;
        isChopOneMoving = true;
        isChopTwoMoving = true;

        isPlayOneHot = true;
        isPlayTwoHot = true;

        // After the first serving, the pair just served is removed so the next pair moves to
        // indices 0 and 1. Index 1 is removed before index 0 because removing index 0 first would
        // shift the second entry and the wrong item would be removed.
        if (!isFirstServing)
        {
            menuFood.RemoveAt(1);
            menuFood.RemoveAt(0);
        }
        foodSelect.Clear();

        foodSp_Alpha = 1;
        foodSp = null;

        currentFood.Clear();
        currentFood_Num.Clear();
        curCookFood.Clear();
        foodOne.Clear();
        foodTwo.Clear();
        foodOne_Num.Clear();
        foodTwo_Num.Clear();
        //-------------------
        targetGrid_List.Clear();
        foodOneCookBadTimer.Clear();
        foodTwoCookBadTimer.Clear();
        foodSpCookBadTimer = 0;

        foodOne_Alpha.Clear();
        foodTwo_Alpha.Clear();

        // Cooking and over-cooking times come from the two foods at the front of the menu, so
        // menuFood must still hold at least two entries at this point.
        foodOneCookTime = GlobalData.Instance.m_Food_Dic[menuFood[0]].cooked_Time;
        foodOneCookBadTime = GlobalData.Instance.m_Food_Dic[menuFood[0]].cooked_bad_Time;

        foodTwoCookTime = GlobalData.Instance.m_Food_Dic[menuFood[1]].cooked_Time;
        foodTwoCookBadTime = GlobalData.Instance.m_Food_Dic[menuFood[1]].cooked_bad_Time;

        isSetParent = false;

        ranNum.Clear();

        // Picks fillingValue distinct cell indices by retrying whenever a number repeats.
        // fillingValue must not exceed m_foodItem.Count, or no further distinct index can be found
        // and the loop never ends.
        while (ranNum.Count < fillingValue)
        {
            int ran = UnityEngine.Random.Range(0, m_foodItem.Count);
            if (!ranNum.Contains(ran))
            {
                ranNum.Add(ran);
            }
            else
            {
                continue;
            }
        }
        //--------------------
        if (!isSpecial)
        {
            // The counts for food one and food two are computed only while isSpecial is false, and
            // the flag is set to true right here.
            isSpecial = true;
            // random > 50 is true for 51 through 99, which is 49 of the 100 values. spValue falls
            // between 1 and 99.
            int random = UnityEngine.Random.Range(0, 100);
            spValue = UnityEngine.Random.Range(1, 100);
            if (random > 50)
            {
                // For titles 101 and 102, both counts use menuFood[1]'s probability applied to
                // fillingValue - 1. For example, with a fillingValue of 10 and a probability of
                // 0.4, RoundToInt(3.6) = 4 for each, which fills 8 cells and leaves 2.
                if (title_Dic[0].ID == 101 || title_Dic[0].ID == 102)
                {
                    foodSelect.Add(Mathf.RoundToInt((fillingValue - 1) * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability));
                    foodSelect.Add(Mathf.RoundToInt((fillingValue - 1) * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability));
                }
                else
                {
                    foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[0]].food_probability));
                    // For the other titles, food two's count is lowered by one. For example, with
                    // a fillingValue of 10 and probabilities of 0.5 and 0.4, this gives 5 and 3,
                    // which leaves 2 cells for the special food.
                    foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability) - 1);
                }
            }
            else
            {
                foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[0]].food_probability));
                foodSelect.Add(Mathf.RoundToInt(fillingValue * GlobalData.Instance.m_Food_Dic[menuFood[1]].food_probability));
            }
        }
        // The cells in ranNum are split in order. With foodSelect of {5, 4} and 10 cells,
        // positions 0 to 4 get food one, 5 to 8 get food two, and 9 gets the special food. The
        // parallel lists foodOne, foodOne_Num, foodOneCookBadTimer and foodOne_Alpha (and the
        // matching lists for food two) grow together, so the same index refers to the same food in
        // each.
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
                // spValue picks the special food: 1 to 32 gives 10023, 33 to 65 gives 10024, and
                // 66 to 99 gives 10026. Each leftover cell overwrites foodSp, so only the last one
                // is tracked as foodSp.
                if (spValue >= 1 && spValue < 33)
                {
                    m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10023].ID.ToString();
                    curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10023]);
                    foodSp = m_foodItem[ranNum[i]];
                    foodSp_Num = ranNum[i];
                    foodSpCookTime = GlobalData.Instance.m_Food_Dic[10023].cooked_Time;
                    foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10023].cooked_bad_Time;
                    foodSpCookBadTimer = 0;
                }
                else if (spValue >= 33 && spValue < 66)
                {
                    m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10024].ID.ToString();
                    curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10024]);
                    foodSp = m_foodItem[ranNum[i]];
                    foodSp_Num = ranNum[i];
                    foodSpCookTime = GlobalData.Instance.m_Food_Dic[10024].cooked_Time;
                    foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10024].cooked_bad_Time;
                    foodSpCookBadTimer = 0;
                }
                else
                {
                    m_foodItem[ranNum[i]].name = GlobalData.Instance.m_Food_Dic[10026].ID.ToString();
                    curCookFood.Add(m_foodItem[ranNum[i]], GlobalData.Instance.m_Food_Dic[10026]);
                    foodSp = m_foodItem[ranNum[i]];
                    foodSp_Num = ranNum[i];
                    foodSpCookTime = GlobalData.Instance.m_Food_Dic[10026].cooked_Time;
                    foodSpCookBadTime = GlobalData.Instance.m_Food_Dic[10026].cooked_bad_Time;
                    foodSpCookBadTimer = 0;
                }
            }
            // Later siblings are drawn on top in the UI, so cells holding food are drawn above
            // empty ones.
            m_foodItem[ranNum[i]].transform.SetAsLastSibling();
        }
        // A bubble sort orders ranNum from the highest local y to the lowest. For example, y
        // values of 100, -50 and 200 become 200, 100, -50. Only the order of ranNum changes; the
        // food assignments made above stay as they are.
        for (int i = 0; i < ranNum.Count - 1; i++)
        {
            for (int j = 0; j < ranNum.Count - 1 - i; j++)
            {
                if (m_foodItem[ranNum[j]].transform.localPosition.y < m_foodItem[ranNum[j + 1]].transform.localPosition.y)
                {
                    int tmp = ranNum[j];
                    ranNum[j] = ranNum[j + 1];
                    ranNum[j + 1] = tmp;
                }
            }
        }
        // curCookFood holds every cell that received food. Each of those cells is activated and
        // given a foodInPot image whose sprite comes from the ID stored in the cell's name.
        for (int i = 0; i < curCookFood.Count; i++)
        {
            Transform trans = curCookFood.ElementAt(i).Key;
            int foodID = Int32.Parse(trans.gameObject.name);
            trans.gameObject.SetActive(true);
            GameObject foodPrefabs = Instantiate(foodInPot, trans);
            foodPrefabs.transform.localScale = Vector3.one;
            foodPrefabs.transform.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[foodID].food_Spr_Normal;
            foodPrefabs.transform.GetComponent<Image>().preserveAspect = true;
            foodPrefabs.transform.GetComponent<Image>().SetNativeSize();
            trans.transform.localScale = new Vector3(1, 1, 1);
            // Each food gets a random whole-degree rotation from 0 to 359 and a random dive
            // animation, so the foods do not look or move alike.
            foodPrefabs.transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0, 360));
            foodPrefabs.GetComponent<Animator>().runtimeAnimatorController = diveAnimation[UnityEngine.Random.Range(0, diveAnimation.Count)];
        }
        // Food one and food two always start cooking, while the special food starts cooking only
        // if a leftover cell was assigned to it.
        foodTwoCookMgr = FoodTwoCookMgr.cooking;
        foodOneCookMgr = FoodOneCookMgr.cooking;

        if (foodSp != null)
        {
            foodSpCookMgr = FoodSpCookMgr.cooking;
        }
        // Clearing this flag makes the next call remove the pair served now.
        isFirstServing = false;
        Priority();
    }
    /// <summary>
    /// 食材随机移动列表
    /// </summary>
    /// <param name="titleId">品牌.</param>
    /// <returns></returns>
    List<int> GetRanMoveGridList(int titleId)
    {
        // Offsets are index differences within m_foodItem, not grid steps. Title 102 loses its
        // centre cells, so its columns are shorter and it needs smaller offsets. For any other ID,
        // ranMoveGrid is returned unchanged.
        switch (titleId)
        {
            case 100:
                ranMoveGrid = new List<int>(new int[] {
            -8,-7,-6,-5,-1,
             1, 5, 6, 7, 8
            });
                break;
            case 101:
                ranMoveGrid = new List<int>(new int[] {
            -8,-7,-6,-5,-1,
             1, 5, 6, 7, 8
            });
                break;
            case 102:
                ranMoveGrid = new List<int>(new int[] {
            -6,-5,-4,-3,-1,
             1, 3, 4, 5, 6
            });
                break;
        }
        return ranMoveGrid;
    }
    /// <summary>
    /// 食材移动
    /// </summary>
    private void FoodMove()
    {
        //可移动食材大于0      
        if (currentFood.Count != 0 && !todoOther)
        {
            //移动时间计时器
            if (selectTime < selectTimer)
            {
                // While the timer is counting, getMove is cleared so that a new roll is allowed
                // once the interval has passed.
                selectTime += Time.deltaTime;
                getMove = false;
            }
            else
            {
                //可移动食材大于1 且 异常状态下是随机的，由它自己随机数作为判定条件 
                if (!getMove && currentFood.Count > 1)
                {
                    // Once the interval has passed, each frame rolls 0 to 99. A result below 50
                    // starts a move attempt; any other result sends the timer back to zero for a
                    // new wait.
                    int ran = UnityEngine.Random.Range(0, 100);
                    if (ran < 50)
                    {
                        getMove = true;
                        //是否处于获取移动食材的阶段 且 两个筷子不处于异常状态下 
                        if (!isGetMoveFood && !now_One && !now_Two)
                        {
                            // No food is chosen while either chopstick is in its now_ state.
                            targetGrid_List.Clear();
                            //从可夹食材列表中随机一个食材编号
                            int sFoodNum = UnityEngine.Random.Range(0, currentFood_Num.Count);
                            //获取可夹食材编号
                            moveFood_Num = currentFood_Num[sFoodNum];
                            // The transform in currentFood is found by comparing local positions
                            // with the chosen cell. If this lookup throws, the index is dropped
                            // from currentFood_Num and the attempt ends, so the same index is not
                            // picked again.
                            try
                            {
                                for (int i = 0; i < currentFood.Count; i++)
                                {
                                    if (m_foodItem[moveFood_Num].localPosition == currentFood.ElementAt(i).Key.localPosition)
                                    {
                                        moveFood_Trans = currentFood.ElementAt(i).Key;
                                        moveFood_Food = currentFood.ElementAt(i).Value;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                print(ex);
                                currentFood_Num.Remove(moveFood_Num);
                                selectTime = 0;
                                getMove = false;
                                return;
                            }
                            moveFood_Food = currentFood.ElementAt(sFoodNum).Value;
                            //遍历移动的食材九宫格 将空格食材下标加入至目标食材队列中
                            for (int i = 0; i < ranMoveGrid.Count; i++)
                            {
                                // Offsets can reach cells that are not nearby, because column
                                // lengths differ. So a target must be in range, hold no food, and
                                // lie within 114 of the source cell.
                                int num = moveFood_Num + ranMoveGrid[i];
                                if (num >= 0 && num < m_foodItem.Count)
                                {
                                    if (m_foodItem[num].childCount == 0 && Vector3.Distance(m_foodItem[moveFood_Num].localPosition, m_foodItem[num].localPosition) < 114)
                                    {
                                        targetGrid_List.Add(num);
                                    }
                                }
                            }
                            // If there is no free nearby cell, the attempt is abandoned and the
                            // full interval must pass again.
                            if (targetGrid_List.Count == 0)
                            {
                                selectTime = 0;
                                getMove = false;
                                return;
                            }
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
            if (isGetMoveFood)
            {
                // On the first animation frame, a MoveFood clone takes over the drawing. It copies
                // the sprite and rotation, and its panel colour is tinted according to the current
                // title ID.
                if (moveFood_Trans.gameObject.activeSelf)
                {
                    //食材是否已经添加至移动预设下

                    if (!isSetParent)
                    {
                        moveFoodClo = Instantiate(moveFood, pot).transform;
                        moveFoodClo.gameObject.SetActive(false);
                        moveFoodClo.localScale = Vector3.one;
                        moveFoodClo.localPosition = moveFood_Trans.localPosition;
                        // The clone is made the first sibling, so it is drawn beneath the other
                        // cells.
                        moveFoodClo.SetAsFirstSibling();
                        Transform SelectImage = moveFoodClo.Find("MoveFood");
                        SelectImage.GetComponent<Image>().sprite = moveFood_Trans.GetChild(0).GetComponent<Image>().sprite;
                        if (title_Dic[0].ID == 101)
                        {
                            SelectImage.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 100)
                        {
                            SelectImage.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 102)
                        {
                            SelectImage.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                        }
                        SelectImage.eulerAngles = moveFood_Trans.GetChild(0).eulerAngles;
                        SelectImage.GetComponent<Image>().preserveAspect = true;
                        SelectImage.GetComponent<Image>().SetNativeSize();

                        // The real image is hidden and the source cell is moved to layer 0, so
                        // checks on the Food layer stop finding it while it travels.
                        moveFood_Trans.GetChild(0).gameObject.SetActive(false);
                        moveFood_Trans.gameObject.layer = 0;
                        isSetParent = true;
                    }
                    if (moveFoodClo != null)
                    {
                        //移动食材的位置是否已经到达指定位置
                        float distance = Vector3.Distance(moveFood_Trans.localPosition, m_foodItem[targetGrid_Num].localPosition);
                        moveFoodClo.gameObject.SetActive(true);
                        // The clone moves at 10 local units per second, so a target one cell width
                        // w away takes w/10 seconds to reach.
                        moveFoodClo.localPosition = Vector3.MoveTowards(moveFoodClo.localPosition, m_foodItem[targetGrid_Num].localPosition, Time.deltaTime * 10);
                        //计算移动食材与目标的距离
                        float dis = Vector3.Distance(moveFoodClo.localPosition, m_foodItem[targetGrid_Num].localPosition);
                        // The clone spins at 50 degrees per second, but only near the end of its
                        // path. For a direct neighbour it spins during the last 30%, so at a
                        // distance of 100 it starts within 30 of the target. For a farther cell it
                        // spins during the last 20%.
                        if (distance == width_Items)
                        {
                            if (dis <= distance * 0.3f && dis != 0)
                            {
                                moveFoodClo.Rotate(Vector3.forward * Time.deltaTime * 50);
                            }
                        }
                        else if (distance > width_Items)
                        {
                            if (dis <= distance * 0.2f && dis != 0)
                            {
                                moveFoodClo.Rotate(Vector3.forward * Time.deltaTime * 50);
                            }
                        }

                        // On arrival, the food image is moved to the target cell, and the target
                        // takes the source's draw order and name, which hold the food ID.
                        if (moveFoodClo.localPosition == m_foodItem[targetGrid_Num].localPosition)
                        {
                            moveFood_Trans.gameObject.SetActive(false);

                            moveFood_Trans.GetChild(0).SetParent(m_foodItem[targetGrid_Num]);
                            m_foodItem[targetGrid_Num].SetSiblingIndex(moveFood_Trans.GetSiblingIndex());
                            m_foodItem[targetGrid_Num].name = moveFood_Trans.name;
                            currentFood.Remove(moveFood_Trans);
                            // Indices and transforms are replaced in place rather than appended.
                            // This keeps foodOne aligned with foodOne_Num, foodOneCookBadTimer and
                            // foodOne_Alpha, and the same holds for the food-two lists.
                            for (int i = 0; i < currentFood_Num.Count; i++)
                            {
                                if (currentFood_Num[i] == moveFood_Num)
                                {
                                    currentFood_Num.RemoveAt(i);
                                    currentFood_Num.Insert(i, targetGrid_Num);
                                }
                            }
                            for (int i = 0; i < foodOne.Count; i++)
                            {
                                if (foodOne[i].localPosition == moveFood_Trans.localPosition)
                                {
                                    foodOne.RemoveAt(i);
                                    foodOne.Insert(i, m_foodItem[targetGrid_Num]);
                                }
                            }
                            for (int i = 0; i < foodTwo.Count; i++)
                            {
                                if (foodTwo[i].localPosition == moveFood_Trans.localPosition)
                                {
                                    foodTwo.RemoveAt(i);
                                    foodTwo.Insert(i, m_foodItem[targetGrid_Num]);
                                }
                            }
                            if (foodSp != null)
                            {
                                if (foodSp.localPosition == moveFood_Trans.localPosition)
                                {
                                    foodSp = m_foodItem[targetGrid_Num];
                                }
                            }

                            moveFood_Trans = m_foodItem[targetGrid_Num];
                            moveFood_Trans.GetChild(0).gameObject.SetActive(true);
                            moveFood_Trans.gameObject.layer = m_FoodLayer;
                            moveFood_Trans.gameObject.SetActive(true);
                            currentFood.Add(moveFood_Trans, moveFood_Food);

                            // Once the clone is destroyed and the flags are cleared, the next move
                            // must wait for a full new interval.
                            Destroy(moveFoodClo.gameObject);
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

    /// <summary>
    /// 筷子碰撞检测
    /// </summary>
    /// <param name="chopsticks">夹取器</param>
    private void RayCastOnChopsticks(Transform chopsticks)
    {
        // The ray starts at the world origin and uses the chopstick's position as its direction.
        // Debug.DrawRay shows the ray only in the editor.
        Ray ray = new Ray(new Vector3(0, 0, 0), chopsticks.position);
        Debug.DrawRay(new Vector3(0, 0, 0), chopsticks.position);
        // isHit stays set until OneBeBack or TwoBeBack clears it, so each collision is resolved
        // only once.
        if (!isHit)
        {
            RaycastHit hit;
            //射线碰撞
            if (Physics.Raycast(ray, out hit))
            {
                //碰撞的物体层级是否为ChopTwo这一层 或者 否为ChopOne这一层 
                if (hit.collider.gameObject.layer == (int)ChopTwo || hit.collider.gameObject.layer == (int)ChopOne)
                {
                    // hitChance is rolled only once per contact and is latched by isGetHit, so the
                    // outcome does not change from frame to frame while the chopsticks touch.
                    if (!isGetHit)
                    {
                        hitChance = UnityEngine.Random.Range(0, 100);
                        isGetHit = true;
                    }

                    // A roll from 0 to 49 sends back the chopstick whose x is closer to the
                    // centre. A higher roll calls Chop_Fight instead.
                    if (hitChance < 50)
                    {
                        //是否处于碰上的状态      
                        if (!OneBeatk && !TwoBeatk)
                        {
                            //一号筷子比二号筷子夹在空中的食材更靠近中心
                            if (Mathf.Abs(ChopsticksOne.localPosition.x) < Mathf.Abs(ChopsticksTwo.localPosition.x))
                            {
                                // A hit takes effect only while neither chopstick is grabbing,
                                // eating, loosening or in its now_ state.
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
                        // This branch also requires both chopsticks to be idle before Chop_Fight
                        // is called.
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
}
