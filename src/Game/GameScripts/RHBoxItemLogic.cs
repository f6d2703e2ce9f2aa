/*
 * Applies a picked box item to the shared RHGameLogic. HP and fever are changed with clamping to
 * their range. Judge items set a temporary judgeItem multiplier, which a named coroutine resets to
 * 1.0 after a delay. HP and fever changes take effect only while HP is above zero.
 * BoxItemRandomPick chooses evenly from the positive or the negative list.
 */
using UnityEngine;
using System.Collections;
using System.Runtime;

public class RHBoxItemLogic : MonoBehaviour {

    public RHGameLogic logicMgr;
    BOX_ITEM[] enabledPosItem = { BOX_ITEM.LIFE_INCREASE, BOX_ITEM.FEVER_INCREASE, BOX_ITEM.JUDGE_INCREASE };
    BOX_ITEM[] enabledNagItem = { BOX_ITEM.LIFE_DECREASE, BOX_ITEM.FEVER_DECREASE, BOX_ITEM.JUDGE_DECREASE };

    public void OnItemPicked(BOX_ITEM item)
    {
        switch (item)
        {
            case BOX_ITEM.LIFE_INCREASE:
                IncreaseHP();
                break;
            case BOX_ITEM.LIFE_DECREASE:
                DecreaseHP();
                break;
            case BOX_ITEM.FEVER_INCREASE:
                IncreaseFever(15);
                break;
            case BOX_ITEM.FEVER_DECREASE:
                DecreaseFever(10);
                break;
            case BOX_ITEM.JUDGE_INCREASE:
                ChangeJudge(1.5f, 5.0f);
                break;
            case BOX_ITEM.JUDGE_DECREASE:
                ChangeJudge(0.7f, 3.0f);
                break;
            default:
                break;
        }
    }

    public void IncreaseHP()
    {
        if (logicMgr.HP > 0)
        {
            // Heals 15% of max HP, capped at the max. With max 100, HP 90 becomes 100, not 105.
            logicMgr.HP += logicMgr.GetMaxHP() * 0.15f;

            if (logicMgr.HP > logicMgr.GetMaxHP())
                logicMgr.HP = logicMgr.GetMaxHP();
        }
    }

    public void DecreaseHP()
    {
        if (logicMgr.HP > 0)
        {
            // Removes 10% of max HP, floored at 0. With max 100, HP 4 becomes 0.
            logicMgr.HP -= logicMgr.GetMaxHP() * 0.1f;

            if (logicMgr.HP < 0)
                logicMgr.HP = 0;
        }
    }

    void IncreaseFever(int targetVal)
    {
        if (logicMgr.HP > 0)
        {
            // Fever moves by a flat amount (+15 or -10 from OnItemPicked), not a share of the max,
            // and is clamped to 0 through GetMaxFever().
            logicMgr.fever += targetVal;

            if (logicMgr.fever > logicMgr.GetMaxFever())
                logicMgr.fever = logicMgr.GetMaxFever();
        }
    }

    void DecreaseFever(int targetVal)
    {
        if (logicMgr.HP > 0)
        {
            logicMgr.fever -= targetVal;

            if (logicMgr.fever < 0)
                logicMgr.fever = 0;
        }
    }

    void ChangeJudge(float value, float delay)
    {
        logicMgr.judgeItem = value;
        logicMgr.UpdateJudgeTiming();

        // The coroutine is stopped and started by name because StopCoroutine(string) only stops
        // coroutines started by string. A second judge item therefore cancels the pending reset,
        // and the new value lasts its full delay.
        StopCoroutine("ResetJudge");
        StartCoroutine("ResetJudge", delay);
    }

    IEnumerator ResetJudge(float delay)
    {
        yield return new WaitForSeconds(delay);
        logicMgr.judgeItem = 1.0f;
        logicMgr.UpdateJudgeTiming();
    }

    public BOX_ITEM BoxItemRandomPick(bool isPositive)
    {
        // Random.Range with int arguments excludes the upper bound, so the index is 0 to Length -
        // 1.
        if (isPositive)
            return enabledPosItem[Random.Range(0, enabledPosItem.Length)];
        else
            return enabledNagItem[Random.Range(0, enabledNagItem.Length)];
    }

}
