/*
 * Drives the mang scene through Host commands and checks positions, visibility, button labels, the
 * static fields of ontrigger and hardscene, and Engine.SceneName. Every test calls Start before
 * its first Run, since Run sends commands to the host that Start creates. Static fields set before
 * Start choose the case that a load sees. Some tests call Start twice to check that a state
 * carries across loads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>The player's jobs in the house: items, hiding places, doors, lights, stick, lock, escape, traps.</summary>
public class HouseTests : GameTest
{
    /// <summary>
    /// Compares the karu agent's acceleration, angular speed and speed with each level's tuple,
    /// exactly and in that order; level 2, for instance, must give 12, 150 and 2.5.
    /// </summary>
    [Fact]
    public void DifficultySetsTheBearsSpeedAndNoneKeepsTheScenesValues()
    {
        var expected = new Dictionary<int, (float, float, float)>
        {
            [0] = (10f, 200f, 3f), [1] = (8f, 120f, 1.5f), [2] = (12f, 150f, 2.5f), [3] = (15f, 250f, 4f),
        };
        foreach (var (level, values) in expected)
        {
            hardscene.midavajutab = level;
            Start("mang");
            var agent = Find("karu").GetComponent<NavMeshAgent>();
            Assert.Equal(values, (agent.acceleration, agent.angularSpeed, agent.speed));
        }
    }

    /// <summary>
    /// Each item must turn up at exactly ten distinct positions over 300 loads, all inside the
    /// bounds below and none at the origin.
    /// </summary>
    [Fact]
    public void EachItemIsPlacedAtOneOfItsTenSpotsDrawnIndependently()
    {
        var spots = new[] { "voti", "haamer", "taskulamp" }.ToDictionary(n => n, n => new HashSet<string>());
        var pairs = new HashSet<string>();
        // If spots are drawn evenly, a given spot is missed in all 300 loads with a chance of 0.9
        // to the 300th power, so all ten spots show up in practice.
        for (var game = 0; game < 300; game++)
        {
            Start("mang");
            foreach (var item in spots.Keys)
            {
                var spot = At(item);
                spots[item].Add(spot.ToString());
                // Every spot lies inside the house.
                Assert.InRange(spot.x, 5f, 27f);
                Assert.InRange(spot.z, -26f, -14f);
            }
            pairs.Add(At("voti") + " " + At("haamer"));
        }
        // The scene holds the items at the origin until the spawner places them.
        Assert.All(spots.Values, s => Assert.Equal(10, s.Count));
        Assert.All(spots.Values, s => Assert.DoesNotContain(new Vector3(0, 0, 0).ToString(), s));
        // If voti and haamer shared one draw there could be at most ten pairs, so more than ten
        // shows that they are drawn independently.
        Assert.True(pairs.Count > 10);
    }

    [Fact]
    public void PickingUpAnItemHoldsItAndCarriesItAndOnlyTheFlashlightLights()
    {
        Start("mang");
        foreach (var (item, holdPoint) in new[] { ("voti", "votikatte"), ("haamer", "kuhuliigub"), ("taskulamp", "taskukatte") })
        {
            Run("enter maincamera " + item);
            Assert.True(Shown("haameractive"));
            // Moving the player after the click checks that the item travels with its hold point
            // rather than being set there once.
            Run("click haameractive", "move Player 10 5.5 -16");
            Assert.Equal(At(holdPoint), At(item));
            Assert.Equal(item == "taskulamp", Shown("taskulambilight"));
            Assert.True(Shown("asimaha"));
            Assert.False(Shown("haameractive"));
            Run("click asimaha", "move Player 6.5 5.5 -15.5");
        }
    }

    /// <summary>
    /// With voti held, entering haamer offers no pickup, and after a player move haamer stays where
    /// it lay.
    /// </summary>
    [Fact]
    public void SecondItemCannotBePickedUpWhileOneIsHeld()
    {
        Start("mang");
        Run("enter maincamera voti", "click haameractive", "enter maincamera haamer");
        Assert.False(Shown("haameractive"));
        var hammer = At("haamer");
        Run("move Player 10 5.5 -16");
        Assert.Equal(hammer, At("haamer"));
    }

    [Fact]
    public void BedHidesThePlayerAtItsSpotUntilTheyGetOut()
    {
        Start("mang");
        Run("stay maincamera voodi1");
        Assert.True(Shown("voodialla"));
        // The move to the origin checks that the hidden player stays pinned at the bed spot
        // instead of following the move.
        Run("click voodialla", "move Player 0 0 0");
        Assert.True(ontrigger.peidab);
        Assert.Equal(new Vector3(10.8f, 5.2f, -17.9f), At("Player"));
        Run("click voodialtvalja");
        Assert.False(ontrigger.peidab);
        Assert.Equal(new Vector3(8.953f, 6.151f, -17.991f), At("Player"));
    }

    /// <summary>
    /// The player's side of the bed decides; for voodi2 the cut lies between z -23.6, which is
    /// refused, and -23.5, which is allowed.
    /// </summary>
    [Fact]
    public void BedsOneAndTwoRefuseTheWrongSide()
    {
        Start("mang");
        Run("move Player 12.2 5.5 -18", "stay maincamera voodi1");
        Assert.False(Shown("voodialla"));
        Run("move Player 8 7.75 -23.6", "stay maincamera voodi2");
        Assert.False(Shown("voodialla"));
        Run("move Player 8 7.75 -23.5", "stay maincamera voodi2");
        Assert.True(Shown("voodialla"));
    }

    [Fact]
    public void ChestHidesThePlayerUntilTheyGetOutBesideIt()
    {
        Start("mang");
        Run("stay maincamera roosteskast", "click roosteskastopen", "move Player 0 0 0", "wait 0.1");
        Assert.True(ontrigger.peidab);
        Assert.Equal(new Vector3(15.7f, 3.206f, -23.63f), At("Player"));
        Run("click kastistvalja");
        Assert.False(ontrigger.peidab);
        Assert.Equal(new Vector3(17.74f, 3.614f, -23.63f), At("Player"));
    }

    /// <summary>
    /// Each swing must finish within 1.8 s, and the button text alternates between open and close
    /// with the lid's state.
    /// </summary>
    [Theory]
    [InlineData("roostesuks3", "roostesuk3openas", "roostesuks3kaas")]
    [InlineData("roostesuks4", "roostesuks4openas", "roostesuks4kaas")]
    public void DoorButtonSwingsTheLidOpenAndAgainShut(string door, string button, string lid)
    {
        Start("mang");
        var closed = At(lid);
        Run("stay maincamera " + door);
        Assert.Equal("open", Label(button));
        Run("click " + button, "wait 1.8");
        Assert.NotEqual(closed, At(lid));
        Assert.Equal("close", Label(button));
        var open = At(lid);
        Run("wait 1.8", "stay maincamera " + door, "click " + button, "wait 1.8");
        Assert.Equal("open", Label(button));
        Assert.Equal(closed, At(lid));
        // Pressed again as soon as a swing ends, the lid still swings the whole way.
        Run("stay maincamera " + door, "click " + button, "wait 1");
        Assert.NotEqual(closed, At(lid));
        // The 1 s plus 0.8 s completes the opening swing before the close press; 1 s into closing,
        // the lid must differ from the open position, and 0.8 s later it must be shut.
        Run("wait 0.8", "stay maincamera " + door, "click " + button, "wait 1");
        Assert.NotEqual(open, At(lid));
        Run("wait 0.8");
        Assert.Equal(closed, At(lid));
    }

    [Fact]
    public void KitchenCabinetAndMicrowaveSwingOnceAndTheirButtonsNeverReturn()
    {
        Start("mang");
        foreach (var (spot, button, door) in new[] { ("koogikapp2", "koogikapplahti", "koogiuks"), ("mikro", "mikrolahti", "mirkokaas") })
        {
            var shut = Find(door).transform.rotation;
            Run("stay maincamera " + spot);
            Assert.True(Shown(button));
            Run("click " + button, "wait 2");
            Assert.NotEqual(shut, Find(door).transform.rotation);
            Run("stay maincamera " + spot);
            Assert.False(Shown(button));
        }
    }

    [Fact]
    public void LightSwitchHidesTheCodeAndBlackensTheSky()
    {
        // The sky starts white so that black afterwards can only come from the switch.
        RenderSettings.ambientSkyColor = new Color(1, 1, 1, 1);
        Start("mang");
        Run("stay maincamera nupp", "click tuledkustu");
        Assert.False(Shown("kood"));
        Assert.Equal(Color.black, RenderSettings.ambientSkyColor);
    }

    /// <summary>
    /// Standing at takistus empty-handed, or after merely entering haamer, shows no haamrigatoo;
    /// only a held haamer does. The second Start checks that pulk stays freed across a reload with
    /// no button offered.
    /// </summary>
    [Fact]
    public void HammerFreesTheStickForGood()
    {
        Start("mang");
        Run("stay maincamera takistus");
        Assert.False(Shown("haamrigatoo"));
        Run("enter maincamera haamer", "stay maincamera takistus");
        Assert.False(Shown("haamrigatoo"));
        Run("enter maincamera haamer", "click haameractive", "stay maincamera takistus", "click haamrigatoo");
        // Sounds are read from output, which the base constructor gives to Engine.Output.
        Assert.Contains("sound haamerkopsib plays", output.ToString());
        Assert.False(Find("pulk").GetComponent<Rigidbody>().isKinematic);
        Start("mang");
        Run("enter maincamera haamer", "click haameractive", "stay maincamera takistus");
        Assert.False(Find("pulk").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Shown("haamrigatoo"));
    }

    [Fact]
    public void KeyOpensTheLockForGood()
    {
        Start("mang");
        Run("stay maincamera valisuks");
        Assert.False(Shown("lukkmaha"));
        Run("enter maincamera voti", "stay maincamera valisuks");
        Assert.False(Shown("lukkmaha"));
        Run("enter maincamera voti", "click haameractive", "stay maincamera valisuks", "click lukkmaha");
        Assert.Contains("sound ukslahtilukk plays", output.ToString());
        Assert.False(Shown("lukkmaha"));
        Start("mang");
        Run("enter maincamera voti", "click haameractive", "stay maincamera valisuks");
        Assert.False(Shown("lukkmaha"));
    }

    [Fact]
    public void OuterDoorLetsThePlayerOutWithLightsOffStickFreeAndLockOff()
    {
        // Stick and lock are freed here through the static fields that the other cases reach with
        // hammer and key, which leaves only the light switch to be used in the scene.
        ontrigger.kaspulkees = ontrigger.lukkonpeal = false;
        Start("mang");
        Run("stay maincamera nupp", "click tuledkustu", "stay maincamera valisuks");
        Assert.Equal("voitnud", Engine.SceneName);
    }

    [Fact]
    public void OuterDoorStaysShutWhenAnyConditionIsMissing()
    {
        foreach (var (lightsOff, stickFree, lockOff) in new[] { (false, true, true), (true, false, true), (true, true, false) })
        {
            ontrigger.kaspulkees = !stickFree;
            ontrigger.lukkonpeal = !lockOff;
            Start("mang");
            if (lightsOff)
                Run("stay maincamera nupp", "click tuledkustu");
            // Waiting 0.1 s before reading the scene name means a slightly delayed load would
            // still be caught.
            Run("stay maincamera valisuks", "wait 0.1");
            Assert.Equal("mang", Engine.SceneName);
        }
    }

    /// <summary>
    /// Each trap places the player at its own fixed point; the second entry starts from where the
    /// first one left them.
    /// </summary>
    [Fact]
    public void TrapsSendThePlayerToTheirPoints()
    {
        Start("mang");
        Run("enter ohtlik2 sphere1");
        Assert.Equal(new Vector3(-112.03f, 225.1f, 154.65f), At("Player"));
        Run("enter ohtlik3 sphere1");
        Assert.Equal(new Vector3(-107.79f, 225.1f, 320.02f), At("Player"));
    }
}
