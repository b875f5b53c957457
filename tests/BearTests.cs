/*
 * Drives the house scene through host command lines and checks the bear through the scripts'
 * static fields and the objects' positions. Each test starts the scene, issues enter, click, move
 * and wait commands, and steps frame by frame where the bear has to travel. Static fields such as
 * ontrigger.mitmespaev are set before Start, or between commands, to put the game in a chosen
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>The bear: patrol, chase, noise, doors, the cellar reset, and catching the player.</summary>
public class BearTests : GameTest
{
    /// <summary>Lets time pass in short steps until the condition holds, for at most the given seconds.</summary>
    void WaitUntil(System.Func<bool> condition, float seconds)
    {
        // Steps one 0.02 s frame at a time, so a 10-second limit means at most 500 frames; the
        // assert fails if the condition still does not hold.
        for (var waited = 0f; waited < seconds && !condition(); waited += Engine.FrameTime)
            Run("wait 0.02");
        Assert.True(condition());
    }

    [Fact]
    public void DroppedItemFallsWhereThePlayerIsAndItsNoiseDrawsTheBear()
    {
        Start("mang");
        Run("enter maincamera voti", "click haameractive", "move Player 20 3.5 -15", "click asimaha");
        var key = Find("voti");
        Assert.Equal(At("votikatte"), key.transform.position);
        Assert.False(key.GetComponent<Rigidbody>().isKinematic);
        Assert.False(Shown("asimaha"));
        Assert.Equal(1f, ontrigger.misasi);
        Run("move Player 6.5 5.5 -15.5", "wait 1");
        Assert.Contains("sound asikukup plays", output.ToString());
        WaitUntil(() => ontrigger.misasi == 0, 10);
        Assert.True(Vector3.Distance(At("karu"), At("voti")) < 1.6f);
        Assert.InRange(enemychase.kuhulahed, 1, 2);
    }

    [Fact]
    public void BearPatrolsUpstairsCellarKitchenInTurn()
    {
        Start("mang");
        var turns = new List<(float, float)>();
        var waypoint = new Dictionary<float, string> { [1] = "uleminekorrus", [2] = "kelder", [3] = "kook" };
        // 1500 frames of 0.02 s make 30 seconds of game time; at each change of kuhulahed the bear
        // must be within 1.1 of the waypoint for the previous value.
        for (var frame = 0; frame < 1500; frame++)
        {
            var before = enemychase.kuhulahed;
            Run("wait 0.02");
            if (enemychase.kuhulahed != before)
            {
                turns.Add((before, enemychase.kuhulahed));
                Assert.True(Vector3.Distance(At("karu"), At(waypoint[before])) < 1.1f);
            }
        }
        // t.Item1 % 3 + 1 maps 1 to 2, 2 to 3 and 3 to 1, so every change must follow that cycle,
        // and six or more changes make at least two full rounds.
        Assert.True(turns.Count >= 6);
        Assert.All(turns, t => Assert.Equal(t.Item1 % 3 + 1, t.Item2));
    }

    [Fact]
    public void BearChasesTheUnhiddenPlayerAndGivesUpFarAwayOrHighUp()
    {
        Start("mang");
        Run("enter karu Player");
        Assert.Equal(4f, enemychase.kuhulahed);
        Assert.Equal(At("Player"), Find("karu").GetComponent<NavMeshAgent>().destination);
        // The host runs one frame after each command, so the chase must end within that frame.
        Run("move Player 0 5.5 -15.5");
        Assert.NotEqual(4f, enemychase.kuhulahed);
        Run("move Player 10 8.5 -20", "enter karu Player");
        Assert.NotEqual(4f, enemychase.kuhulahed);
    }

    [Fact]
    public void HiddenPlayerEndsTheChaseAndIsNotCaught()
    {
        Start("mang");
        Run("enter karu Player", "stay maincamera voodi3", "click voodialla");
        Assert.NotEqual(4f, enemychase.kuhulahed);
        Run("enter karu Player");
        Assert.NotEqual(4f, enemychase.kuhulahed);
        Run("move karu 8.043 7.75 -18.81", "wait 2.5");
        Assert.Equal("mang", Engine.SceneName);
        Assert.False(Find("jumpscare").GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void BearOpensAClosedDoorThenHeadsForTheCellar()
    {
        Start("mang");
        foreach (var (door, button) in new[] { ("roostesuks3", "roostesuk3openas"), ("roostesuks4", "roostesuks4openas") })
        {
            Run("move karu " + (door == "roostesuks3" ? "15.8" : "13.3") + " 8.3 -22", "enter karu " + door);
            // Set directly to 3 so both doors start from the same state; after 1.8 s the button
            // must read close, and by 2.1 s kuhulahed must be 2.
            enemychase.kuhulahed = 3;
            Run("wait 1.8");
            Assert.Equal("close", Label(button));
            Run("wait 0.3");
            Assert.Equal(2f, enemychase.kuhulahed);
        }
    }

    [Fact]
    public void CaughtPlayerFacesTheBearAndWakesToTheNextDay()
    {
        // Set before Start: the field is static and keeps its value through scene loads, so 2 must
        // become 3 after the death scene.
        ontrigger.mitmespaev = 2;
        Start("mang");
        Run("move karu 7.5 5.5 -15.5", "wait 0.02");
        Assert.True(Find("jumpscare").GetComponent<AudioSource>().enabled);
        Assert.Equal(At("sureb"), At("Player"));
        // Rotation times the forward axis gives the way the player faces, which must match the
        // unit vector toward the bear to within 0.001.
        var facing = Find("Player").transform.rotation * new Vector3(0, 0, 1);
        var toBear = At("karu") - At("Player");
        Assert.True(Vector3.Distance(facing, toBear * (1 / toBear.magnitude)) < 1e-3f);
        var bear = At("karu");
        Run("wait 1.8");
        Assert.Equal(bear, At("karu"));
        Assert.Equal("mang", Engine.SceneName);
        Run("wait 0.3");
        Assert.Equal("surnud", Engine.SceneName);
        Run("wait 5");
        Assert.Equal(3f, ontrigger.mitmespaev);
    }

    [Fact]
    public void CellarClearsTheNoiseAndRestartsThePatrol()
    {
        Start("mang");
        ontrigger.misasi = 2;
        Run("wait 0.1");
        Assert.Equal(0f, enemychase.kuhulahed);
        // Sphere.006 is the bear's child trigger from the scene builder.
        Run("enter keldrikood Sphere.006");
        Assert.Equal(0f, ontrigger.misasi);
        Assert.InRange(enemychase.kuhulahed, 1, 3);
    }
}
