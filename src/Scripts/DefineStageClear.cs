/*
 * Holds the save keys for per-stage clear flags and star counts, and recomputes star ratings from
 * saved scores. CheckStarScore reads each DEFINE_SCORE_i_j value, grades it against the ResultStar
 * threshold table chosen for that slot and writes 0 to 3 under DEFINE_STAR_i_j; CheckStarAll then
 * sums those star keys into DEFINE_STAR_ALL. Both methods cover i from 1 to 6 and j from 1 to 5
 * and build key names at run time, so the strings must keep the DEFINE_STAR_i_j pattern of the
 * constants below. Run CheckStarScore before CheckStarAll when the total must reflect the latest
 * scores.
 */
using UnityEngine;
public class DefineStageClear:MonoBehaviour
{
    /// <summary>
    /// Clear keys follow the pattern DEFINE_CLEAR_area_stage for areas 1 to 5 and stages 1 to 8,
    /// and each value equals its identifier.
    /// </summary>
    public const string DEFINE_CLEAR_1_1 = "DEFINE_CLEAR_1_1";
    public const string DEFINE_CLEAR_1_2 = "DEFINE_CLEAR_1_2";
    public const string DEFINE_CLEAR_1_3 = "DEFINE_CLEAR_1_3";
    public const string DEFINE_CLEAR_1_4 = "DEFINE_CLEAR_1_4";
    public const string DEFINE_CLEAR_1_5 = "DEFINE_CLEAR_1_5";
    public const string DEFINE_CLEAR_1_6 = "DEFINE_CLEAR_1_6";
    public const string DEFINE_CLEAR_1_7 = "DEFINE_CLEAR_1_7";
    public const string DEFINE_CLEAR_1_8 = "DEFINE_CLEAR_1_8";

    public const string DEFINE_CLEAR_2_1 = "DEFINE_CLEAR_2_1";
    public const string DEFINE_CLEAR_2_2 = "DEFINE_CLEAR_2_2";
    public const string DEFINE_CLEAR_2_3 = "DEFINE_CLEAR_2_3";
    public const string DEFINE_CLEAR_2_4 = "DEFINE_CLEAR_2_4";
    public const string DEFINE_CLEAR_2_5 = "DEFINE_CLEAR_2_5";
    public const string DEFINE_CLEAR_2_6 = "DEFINE_CLEAR_2_6";
    public const string DEFINE_CLEAR_2_7 = "DEFINE_CLEAR_2_7";
    public const string DEFINE_CLEAR_2_8 = "DEFINE_CLEAR_2_8";

    public const string DEFINE_CLEAR_3_1 = "DEFINE_CLEAR_3_1";
    public const string DEFINE_CLEAR_3_2 = "DEFINE_CLEAR_3_2";
    public const string DEFINE_CLEAR_3_3 = "DEFINE_CLEAR_3_3";
    public const string DEFINE_CLEAR_3_4 = "DEFINE_CLEAR_3_4";
    public const string DEFINE_CLEAR_3_5 = "DEFINE_CLEAR_3_5";
    public const string DEFINE_CLEAR_3_6 = "DEFINE_CLEAR_3_6";
    public const string DEFINE_CLEAR_3_7 = "DEFINE_CLEAR_3_7";
    public const string DEFINE_CLEAR_3_8 = "DEFINE_CLEAR_3_8";

    public const string DEFINE_CLEAR_4_1 = "DEFINE_CLEAR_4_1";
    public const string DEFINE_CLEAR_4_2 = "DEFINE_CLEAR_4_2";
    public const string DEFINE_CLEAR_4_3 = "DEFINE_CLEAR_4_3";
    public const string DEFINE_CLEAR_4_4 = "DEFINE_CLEAR_4_4";
    public const string DEFINE_CLEAR_4_5 = "DEFINE_CLEAR_4_5";
    public const string DEFINE_CLEAR_4_6 = "DEFINE_CLEAR_4_6";
    public const string DEFINE_CLEAR_4_7 = "DEFINE_CLEAR_4_7";
    public const string DEFINE_CLEAR_4_8 = "DEFINE_CLEAR_4_8";

    public const string DEFINE_CLEAR_5_1 = "DEFINE_CLEAR_5_1";
    public const string DEFINE_CLEAR_5_2 = "DEFINE_CLEAR_5_2";
    public const string DEFINE_CLEAR_5_3 = "DEFINE_CLEAR_5_3";
    public const string DEFINE_CLEAR_5_4 = "DEFINE_CLEAR_5_4";
    public const string DEFINE_CLEAR_5_5 = "DEFINE_CLEAR_5_5";
    public const string DEFINE_CLEAR_5_6 = "DEFINE_CLEAR_5_6";
    public const string DEFINE_CLEAR_5_7 = "DEFINE_CLEAR_5_7";
    public const string DEFINE_CLEAR_5_8 = "DEFINE_CLEAR_5_8";

    /// <summary>
    /// Star keys follow DEFINE_STAR_area_stage for areas 1 to 6 and stages 1 to 8; the methods
    /// below rebuild these exact strings by concatenation, so a changed value breaks the match.
    /// </summary>
    public const string DEFINE_STAR_1_1 = "DEFINE_STAR_1_1";
    public const string DEFINE_STAR_1_2 = "DEFINE_STAR_1_2";
    public const string DEFINE_STAR_1_3 = "DEFINE_STAR_1_3";
    public const string DEFINE_STAR_1_4 = "DEFINE_STAR_1_4";
    public const string DEFINE_STAR_1_5 = "DEFINE_STAR_1_5";
    public const string DEFINE_STAR_1_6 = "DEFINE_STAR_1_6";
    public const string DEFINE_STAR_1_7 = "DEFINE_STAR_1_7";
    public const string DEFINE_STAR_1_8 = "DEFINE_STAR_1_8";

    public const string DEFINE_STAR_2_1 = "DEFINE_STAR_2_1";
    public const string DEFINE_STAR_2_2 = "DEFINE_STAR_2_2";
    public const string DEFINE_STAR_2_3 = "DEFINE_STAR_2_3";
    public const string DEFINE_STAR_2_4 = "DEFINE_STAR_2_4";
    public const string DEFINE_STAR_2_5 = "DEFINE_STAR_2_5";
    public const string DEFINE_STAR_2_6 = "DEFINE_STAR_2_6";
    public const string DEFINE_STAR_2_7 = "DEFINE_STAR_2_7";
    public const string DEFINE_STAR_2_8 = "DEFINE_STAR_2_8";

    public const string DEFINE_STAR_3_1 = "DEFINE_STAR_3_1";
    public const string DEFINE_STAR_3_2 = "DEFINE_STAR_3_2";
    public const string DEFINE_STAR_3_3 = "DEFINE_STAR_3_3";
    public const string DEFINE_STAR_3_4 = "DEFINE_STAR_3_4";
    public const string DEFINE_STAR_3_5 = "DEFINE_STAR_3_5";
    public const string DEFINE_STAR_3_6 = "DEFINE_STAR_3_6";
    public const string DEFINE_STAR_3_7 = "DEFINE_STAR_3_7";
    public const string DEFINE_STAR_3_8 = "DEFINE_STAR_3_8";

    public const string DEFINE_STAR_4_1 = "DEFINE_STAR_4_1";
    public const string DEFINE_STAR_4_2 = "DEFINE_STAR_4_2";
    public const string DEFINE_STAR_4_3 = "DEFINE_STAR_4_3";
    public const string DEFINE_STAR_4_4 = "DEFINE_STAR_4_4";
    public const string DEFINE_STAR_4_5 = "DEFINE_STAR_4_5";
    public const string DEFINE_STAR_4_6 = "DEFINE_STAR_4_6";
    public const string DEFINE_STAR_4_7 = "DEFINE_STAR_4_7";
    public const string DEFINE_STAR_4_8 = "DEFINE_STAR_4_8";

    public const string DEFINE_STAR_5_1 = "DEFINE_STAR_5_1";
    public const string DEFINE_STAR_5_2 = "DEFINE_STAR_5_2";
    public const string DEFINE_STAR_5_3 = "DEFINE_STAR_5_3";
    public const string DEFINE_STAR_5_4 = "DEFINE_STAR_5_4";
    public const string DEFINE_STAR_5_5 = "DEFINE_STAR_5_5";
    public const string DEFINE_STAR_5_6 = "DEFINE_STAR_5_6";
    public const string DEFINE_STAR_5_7 = "DEFINE_STAR_5_7";
    public const string DEFINE_STAR_5_8 = "DEFINE_STAR_5_8";

    public const string DEFINE_STAR_6_1 = "DEFINE_STAR_6_1";
    public const string DEFINE_STAR_6_2 = "DEFINE_STAR_6_2";
    public const string DEFINE_STAR_6_3 = "DEFINE_STAR_6_3";
    public const string DEFINE_STAR_6_4 = "DEFINE_STAR_6_4";
    public const string DEFINE_STAR_6_5 = "DEFINE_STAR_6_5";
    public const string DEFINE_STAR_6_6 = "DEFINE_STAR_6_6";
    public const string DEFINE_STAR_6_7 = "DEFINE_STAR_6_7";
    public const string DEFINE_STAR_6_8 = "DEFINE_STAR_6_8";

    /// <summary>
    /// Key for the summed star count; its string differs from the identifier, so read it through
    /// this constant rather than by building the name DEFINE_STAR_ALL.
    /// </summary>
    public const string DEFINE_STAR_ALL = "DEFINE_STAR_6LL";

    /// <summary>
    /// Starts true and is set false by the first CheckStarScore call; being static, it returns to
    /// true only when the script domain reloads, such as on a fresh app launch.
    /// </summary>
    public static bool FIRST_CHECK_FLG = true;

    //-------------------------
    // 星の数を確認
    //-------------------------
   public static void CheckStarAll()
    {
        // Adds up the 30 saved star counts (6 areas times 5 stages), treating a missing key as 0,
        // and overwrites DEFINE_STAR_ALL with the sum; when every count comes from CheckStarScore,
        // which writes 0 to 3, the total lies between 0 and 90.
        int all_star_num = 0;
        for (int i = 1; i <= 6; i++)
        {
            for (int j = 1; j <= 5; j++)
            {
                // For i = 2 and j = 4 this builds DEFINE_STAR_2_4, the same string as the constant
                // of that name.
                string key = "DEFINE_STAR_" + i + "_" + j;
                int star_num = PlayerPrefs.GetInt(key, 0);
                all_star_num += star_num;
            }
        }

        PlayerPrefs.SetInt(DEFINE_STAR_ALL, all_star_num);
        // PlayerPrefs.Save writes to disk at once instead of waiting for a normal quit, so the new
        // total survives a forced stop.
        PlayerPrefs.Save();
    }
     //-------------------------
     // 得点の状況で星数更新
     //-------------------------
     public static void CheckStarScore() {
     
        if (FIRST_CHECK_FLG)
        {
            FIRST_CHECK_FLG = false;
        }
        // Grades every slot from its saved score and rewrites the star key only when the grade
        // differs, so a lower saved score can lower a stored count as well as raise it.
        for (int i = 1;i<=6;i++)
        {
            for (int j=1;j<=5;j++)
            {
                // Scores are read from DEFINE_SCORE_i_j keys, built the same way as the star keys;
                // none of these score keys is declared as a constant here, and a missing key reads
                // as 0.
                string key = "DEFINE_SCORE_" + i + "_" + j;
                int total_score = PlayerPrefs.GetInt(key, 0);
                // Every i from 1 to 6 with j from 1 to 5 reaches one of the branches below, so the
                // array is set before it is indexed.
                int[] RESULT_STAR = null;
                // Table choice by index i: 1 uses RESULT_1_*, 2 uses RESULT_3_*, 3 uses
                // RESULT_2_*, 4 uses RESULT_4_*, 5 uses RESULT_6_*, 6 uses RESULT_5_*; j picks the
                // stage within that set, and this mapping ties each saved score key to its
                // thresholds.
                if (i == 1)
                {
                    if (j ==1)
                    {
                        // Clone copies the int array, so nothing done to RESULT_STAR here can
                        // alter the shared ResultStar table.
                        RESULT_STAR = (int[])ResultStar.RESULT_1_1.Clone();
                    }
                    else if (j==2)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_1_2.Clone();
                    }
                    else if (j == 3)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_1_3.Clone();
                    }
                    else if (j == 4)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_1_4.Clone();
                    }
                    else if (j == 5)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_1_5.Clone();
                    }
                }
                else if (i == 3)
                {
                    if (j == 1)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_2_1.Clone();
                    }
                    else if (j == 2)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_2_2.Clone();
                    }
                    else if (j == 3)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_2_3.Clone();
                    }
                    else if (j == 4)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_2_4.Clone();
                    }
                    else if (j == 5)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_2_5.Clone();
                    }
                }
                else if (i == 2)
                {
                    if (j == 1)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_3_1.Clone();
                    }
                    else if (j == 2)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_3_2.Clone();
                    }
                    else if (j == 3)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_3_3.Clone();
                    }
                    else if (j == 4)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_3_4.Clone();
                    }
                    else if (j == 5)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_3_5.Clone();
                    }
                }
                else if (i == 4)
                {
                    if (j == 1)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_4_1.Clone();
                    }
                    else if (j == 2)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_4_2.Clone();
                    }
                    else if (j == 3)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_4_3.Clone();
                    }
                    else if (j == 4)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_4_4.Clone();
                    }
                    else if (j == 5)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_4_5.Clone();
                    }
                }
                else if (i == 5)
                {
                    if (j == 1)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_6_1.Clone();
                    }
                    else if (j == 2)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_6_2.Clone();
                    }
                    else if (j == 3)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_6_3.Clone();
                    }
                    else if (j == 4)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_6_4.Clone();
                    }
                    else if (j == 5)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_6_5.Clone();
                    }
                }
                else if (i == 6)
                {
                    if (j == 1)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_5_1.Clone();
                    }
                    else if (j == 2)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_5_2.Clone();
                    }
                    else if (j == 3)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_5_3.Clone();
                    }
                    else if (j == 4)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_5_4.Clone();
                    }
                    else if (j == 5)
                    {
                        RESULT_STAR = (int[])ResultStar.RESULT_5_5.Clone();
                    }
                }

                int star_num = 0;

                // Thresholds are tested from index 2 down to 0 and the first one met wins, so each
                // table is read as three ascending scores for 1, 2 and 3 stars. Example: with
                // thresholds {1000, 2000, 3000} and a saved score of 2500, index 2 fails, index 1
                // passes and the slot gets 2 stars, while a score of exactly 3000 meets index 2
                // and gets 3.
                if (RESULT_STAR[2] <= total_score)
                {
                    star_num = 3;
                }
                else if (RESULT_STAR[1] <= total_score)
                {
                    star_num = 2;
                }
                else if (RESULT_STAR[0] <= total_score)
                {
                    star_num = 1;
                }
                else
                {
                    // A score below the lowest threshold gives 0 stars; this includes the default
                    // 0 of a never-played slot whenever that threshold is positive.
                    star_num = 0;
                }


                string starkey = "DEFINE_STAR_" + i + "_" + j;

                // Comparing with the stored value skips the write when the grade is unchanged;
                // because the default is 0, a new 0-star grade on a missing key is not written
                // either.
                int currentStarNum = PlayerPrefs.GetInt(starkey, 0);
                if (star_num != currentStarNum)
                {
                    PlayerPrefs.SetInt(starkey, star_num);
                }
            }
        }
        // One Save after both loops flushes all changed star keys together.
        PlayerPrefs.Save();

     }
}
