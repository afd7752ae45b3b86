// The area scenery (issue 10, part 9): each area played from the start shows its own backdrop and effects, and only
// its own: clouds in 1/3/6, snow in 2, the river in 3, bats and the darkness in 4, the sea in 8, apples from area 4 on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Loads GameScene for every area and checks which scenery objects are live. It also loads area 1
/// on two stages to check the time of day, and area 4 to watch the cave darkness fade when the run
/// ends. Live matches on the exact name and on active state, so inactive objects do not count. Each
/// test writes SELECT_AREA and SELECT_STAGE before Load, when the scene reads them.
/// </summary>
public class SceneryTests : GameTest
{
    static List<GameObject> Live(string name) { return Engine.Live().Where(g => g.name == name && g.activeInHierarchy).ToList(); }

    [Theory]
    [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)] [InlineData(6)] [InlineData(7)] [InlineData(8)]
    public void EachAreaRunsWithItsOwnScenery(int area)
    {
        PlayerPrefs.SetInt("SELECT_AREA", area);
        PlayerPrefs.SetInt("SELECT_STAGE", 2);
        Load("GameScene");
        Player player = Find<Player>("Player");
        // The snow and the darkness are checked to hang under this anchor.
        Transform anchor = player.centerAnchor.transform;
        Run("wait 400");

        Assert.Single(Live("Map" + area + "(Clone)"));
        // Only areas 4 and 7 set a MapBack sprite; for every other area the sprite is null, and ?.
        // yields null.
        Assert.Equal(area == 4 ? "backGround_map4" : area == 7 ? "backGround_map7" : null, Find<SpriteRenderer>("MapBack").sprite?.name);
        Assert.Equal(area == 1 || area == 3 || area == 6, Live("Cloud(Clone)").Any());
        Assert.Equal(area == 2, Live("Snow").Any(s => s.transform.parent == anchor));
        // The river counts only with the player's flag set, more than two river pieces, and a
        // River object at the root.
        Assert.Equal(area == 3, player.RiverFlg && Live("river").Count > 2 && GameObject.Find("River").transform.parent == null);
        Assert.Equal(area == 4, Live("Bats(Clone)").Any());
        Assert.Equal(area == 4, player.DarkAreaSprite != null && player.DarkAreaSprite.transform.parent == anchor);
        Assert.Equal(area == 8, Live("SchoolFish(Clone)").Any() && Live("SeaLight").Any());
        Assert.Equal(area >= 4, Live("Apple").Any());
        // Area 5 has seven active AreaObject_ objects, and every other area has exactly one.
        Assert.Equal(area == 5 ? 7 : 1, Engine.Live().Count(g => g.name.StartsWith("AreaObject_") && g.activeInHierarchy));
    }

    [Fact]
    public void EachLoadChoosesOneTimeOfDayNoonOnTheFirstStageAndShowsOnlyItsObjects()
    {
        string[] times = { "noon", "evening", "night" };
        foreach (int stage in new[] { 1, 2 })
        {
            PlayerPrefs.SetInt("SELECT_AREA", 1);
            PlayerPrefs.SetInt("SELECT_STAGE", stage);
            Load("GameScene");
            int sky = PlayerPrefs.GetInt("SKY_KIND");
            // Stage 1 always gives 0, which is noon; stage 2 must give 1 or 2.
            Assert.Contains(sky, stage == 1 ? new[] { 0 } : new[] { 1, 2 }); // another stage: not the last run's time
            // times is indexed by SKY_KIND: a sky of 2 expects TimeZone_night to be the only
            // active time object.
            Assert.Equal(new[] { "TimeZone_" + times[sky] }, Engine.Live().Where(g => g.name.StartsWith("TimeZone_") && g.activeInHierarchy).Select(g => g.name));
        }
    }

    [Fact]
    public void TheCaveDarknessClearsWhenTheRunIsOver()
    {
        PlayerPrefs.SetInt("SELECT_AREA", 4);
        PlayerPrefs.SetInt("SELECT_STAGE", 2);
        Load("GameScene");
        Player player = Find<Player>("Player");
        Run("wait 250");
        // The darkness is fully opaque after 250 waits, while the run is still going.
        Assert.Equal(1f, player.DarkAreaSprite.sprite.color.a);
        Run("wait 200");
        Assert.Equal(Player.STATE_RESULT, player.PlayerState);
        // By the time the player reaches the result state, the alpha has faded to 0 or below.
        Assert.True(player.DarkAreaSprite.sprite.color.a <= 0);
    }
}
