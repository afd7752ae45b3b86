using System.Linq;
using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
    Player player { get { return Find<Player>("Player"); } }

    void Stage(int area, int stage)
    {
        PlayerPrefs.SetInt("SELECT_AREA", area);
        PlayerPrefs.SetInt("SELECT_STAGE", stage);
        Load("GameScene");
    }

    static Vector3 Screen(float x, float y) { return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)); }

    [Fact]
    public void ADragLeavesTurnedScaledLinesAndUsesChalk()
    {
        Stage(1, 2);
        Run("wait 200");
        Host.Drag(new Vector3(700, 300), new Vector3(1000, 150), 10);

        var lines = GameObject.Find("Lines").GetComponentsInChildren<DrawLineObject>();
        Assert.NotEmpty(lines);
        Assert.All(lines, l => Assert.True(l.transform.localScale.x > 1 && l.transform.eulerAngles.z > 180));
        Assert.True(Find<LineGauge>("LineGauge").Point < 1f);
    }

    [Fact]
    public void TheRunnerLandsOnADrawnLineAndRunsAlongIt()
    {
        Stage(1, 2);
        Run("wait 200");
        while (player.transform.position.x < 240) Run("wait 1");
        Host.Drag(Screen(250, 0), Screen(350, 0), 4);
        Run("wait 60");

        Assert.True(player.transform.position.x > 264, "past the start floor");
        Assert.InRange(player.transform.position.y, 5f, 9f);
        Assert.Equal(Player.STATE_NORMAL, player.PlayerState);
    }
}
