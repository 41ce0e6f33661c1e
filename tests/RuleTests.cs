/*
 * Checks the single rules behind the jobs: a completed round beats a pending game over, Escape is
 * ignored after the end, kills close together count once, the snow attack pick stays out of the
 * first three slots of a block, and the radar range is honoured.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void PendingGameOverIsSkippedOnceTheRoundIsComplete()
    {
        Play.Round("Hunting", "Jungle");
        // With two kills already counted, the shot becomes the third and completes the round
        // before the wrong-animal game over would fire.
        GameGUI.hunted = 2;
        Play.Do("shoot target", "wait 1", "shoot other", "wait 2.5");
        Assert.True(GameGUI.isGamecomplete);
        Assert.False(GameGUI.isGameOver);
    }

    [Fact]
    public void EscapeIsIgnoredOnceTheRoundHasEnded()
    {
        Play.Round("Hunting", "Jungle");
        Play.Do("shoot other", "wait 2.1", "key Escape", "wait 0.1");
        Assert.True(GameGUI.isGameOver);
        Assert.False(GameGUI.isPause);
    }

    [Fact]
    public void TwoKillsWithinATenthOfASecondCountOnce()
    {
        GameGUI gui = Play.Round("Hunting", "Jungle");
        // No time passes between the two calls, so the second falls inside the tenth of a second.
        gui.scoreAdd();
        gui.scoreAdd();
        Assert.Equal(1, GameGUI.hunted);
    }

    [Fact]
    public void AttackInSnowNeverPicksTheFirstThreeOfABlock()
    {
        // The private randAnimal field is read by reflection over 30 fresh rounds.
        FieldInfo picked = typeof(GameGUI).GetField("randAnimal", BindingFlags.Instance | BindingFlags.NonPublic);
        for (int round = 0; round < 30; round++)
        {
            GameGUI gui = Play.Round("Attack", "Snow");
            Assert.True((int)picked.GetValue(gui) % 9 >= 3);
        }
    }

    [Fact]
    public void RadarBlipBeyondMaxDistIsNotDrawn()
    {
        GameGUI gui = Play.Round("Hunting", "Jungle");
        gui.GetComponent<RadarMapForAndroid>().maxDist = 25f;
        // One deer is 26 units from the player, just past the 25 limit, so only 8 of the 9 blips
        // are drawn.
        GameObject.FindGameObjectWithTag("Hunter").transform.position = gui.transform.position + new Vector3(26f, 0f, 0f);
        Play.Do("wait 0.1");
        Assert.Equal(8, Play.Drawn("texture blip"));
    }
}
