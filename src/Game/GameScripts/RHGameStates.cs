/*
 * Per-play tally of score, exp, coin, judgment counts and max combo. The constructor zeroes
 * everything through Init, which can be called again to reuse the object.
 */
using UnityEngine;

public class RHGameStates
{
        public int score;
        public int exp;
        public int coin;

        public int perfect;
        public int great;
        public int good;
        public int bad;
        public int miss;

        public int maxCombo;

        public RHGameStates()
        {
            Init();
        }

        public void Init()
        {
            score = 0;
            exp = 0;
            coin = 0;

            perfect = 0;
            great = 0;
            good = 0;
            bad = 0;
            miss = 0;
            maxCombo = 0;
        }

        /// <summary>
        /// MISS and any other value fall through without counting, so the miss field is never
        /// changed here.
        /// </summary>
        public void IncreaseHitCount(JUDGE_TYPE judge)
        {
            switch (judge)
            {
                case JUDGE_TYPE.PERFECT:
                    perfect++;
                    break;
                case JUDGE_TYPE.GREAT:
                    great++;
                    break;
                case JUDGE_TYPE.GOOD:
                    good++;
                    break;
                case JUDGE_TYPE.BAD:
                    bad++;
                    break;
            }

        }
}
