using UnityEngine;
using Xunit;

public class StarTotalTests : GameTest
{
    [Fact]
    public void CheckStarAllAddsTheSavedStarsOfTheSixAreas()
    {
        PlayerPrefs.SetInt("DEFINE_STAR_1_1", 3);
        PlayerPrefs.SetInt("DEFINE_STAR_2_5", 2);
        PlayerPrefs.SetInt("DEFINE_STAR_6_3", 1);
        PlayerPrefs.SetInt("DEFINE_STAR_7_1", 3);

        DefineStageClear.CheckStarAll();

        Assert.Equal(6, PlayerPrefs.GetInt("DEFINE_STAR_6LL"));
    }
}
