/*
 * Drives the screens around the house and checks scene changes, log lines in output, and the
 * static fields of hardscene and ontrigger that carry across loads. Timed steps are pinned by
 * waiting until just before a moment and checking again just after it. Each such pair of
 * assertions brackets when a sound plays or a scene loads.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The screens around the house: splash, start, sensitivity, tutorial, difficulty, day, game over, win.</summary>
public class ScreenTests : GameTest
{
    /// <summary>
    /// Brackets the steps: at 1.4 s the opt-out is logged but the sound is not, by 1.6 s the sound
    /// plays, and avascene loads between 4.4 and 4.6 s.
    /// </summary>
    [Fact]
    public void SplashOptsOutPlaysItsSoundAndLoadsTheStartScreen()
    {
        Start(Scenes.First);
        Run("wait 1.4");
        Assert.True(At("maves").z < 0);
        Assert.Contains("ad: service terms opted out", output.ToString());
        Assert.DoesNotContain("sound mavsi plays", output.ToString());
        Run("wait 0.2");
        Assert.Contains("sound mavsi plays", output.ToString());
        Run("wait 2.8");
        Assert.Equal(Scenes.First, Engine.SceneName);
        Run("wait 0.2");
        Assert.Equal("avascene", Engine.SceneName);
    }

    /// <summary>
    /// Loading avascene resets the difficulty to 0 and the day to 1. The first click only asks for
    /// an ad; the label turns to PLAY within 0.3 s, and a second click loads the tutorial.
    /// </summary>
    [Fact]
    public void StartButtonAsksForAnAdThenPlaysTheTutorial()
    {
        hardscene.midavajutab = 2;
        ontrigger.mitmespaev = 3;
        Start("avascene");
        Assert.Equal(0, hardscene.midavajutab);
        Assert.Equal(1f, ontrigger.mitmespaev);
        Assert.Equal("START", Label("mangu"));
        Run("click mangu");
        Assert.Contains("ad: interstitial asked for", output.ToString());
        Assert.Equal("START", Label("mangu"));
        Run("wait 0.3");
        Assert.Equal("PLAY", Label("mangu"));
        Run("click mangu");
        Assert.Equal("opetustseen", Engine.SceneName);
    }

    [Fact]
    public void StartButtonWithAnyOtherLabelDoesNothing()
    {
        Start("avascene");
        Find("mangu").GetComponentInChildren<Text>().text = "WAIT";
        Run("click mangu", "wait 0.5");
        Assert.DoesNotContain("ad:", output.ToString());
        Assert.Equal("WAIT", Label("mangu"));
        Assert.Equal("avascene", Engine.SceneName);
    }

    /// <summary>
    /// PlayerPrefs are cleared by the base constructor, so 125 is what shows when nothing is saved.
    /// Typing nothing afterwards keeps the saved 200, as the reload shows.
    /// </summary>
    [Fact]
    public void SensitivityShowsTheSavedValueAndSavesWhatIsTyped()
    {
        Start("avascene");
        Run("wait 0.1");
        Assert.Equal("125", Find("placeholder").GetComponent<Text>().text);
        Run("type lol 200");
        Assert.False(Shown("placeholder"));
        Assert.Equal("200", PlayerPrefs.GetString("sensitivity"));
        Run("type lol");
        Start("avascene");
        Run("wait 0.1");
        Assert.Equal("200", Find("placeholder").GetComponent<Text>().text);
    }

    [Fact]
    public void TutorialLoadsTheDifficultyChoiceOnDayOne()
    {
        ontrigger.mitmespaev = 3;
        Start("opetustseen");
        Run("click lahedmangu");
        Assert.Equal("difficultyscene", Engine.SceneName);
        Assert.Equal(1f, ontrigger.mitmespaev);
    }

    [Fact]
    public void EachDifficultyButtonStoresItsLevelAndLoadsTheDayScreen()
    {
        // Levels 1 to 3 here are the ones whose agent values HouseTests checks.
        foreach (var (button, level) in new[] { ("easy", 1), ("medium", 2), ("hard", 3) })
        {
            Start("difficultyscene");
            Run("click " + button);
            Assert.Equal(level, hardscene.midavajutab);
            Assert.Equal("surnud", Engine.SceneName);
        }
    }

    /// <summary>
    /// The label holds two spaces before the number; the house loads between 4.8 and 5 s, with the
    /// day advanced from 2 to 3.
    /// </summary>
    [Fact]
    public void DayScreenShowsTheDayThenLoadsTheHouseForTheNextDay()
    {
        ontrigger.mitmespaev = 2;
        Start("surnud");
        Assert.Equal("Day  2", Find("paev").GetComponent<Text>().text);
        Assert.False(Shown("manglabi"));
        Run("wait 4.8");
        Assert.Equal("surnud", Engine.SceneName);
        Run("wait 0.2");
        Assert.Equal("mang", Engine.SceneName);
        Assert.Equal(3f, ontrigger.mitmespaev);
    }

    [Fact]
    public void FourthDayEndsTheGameWithOneAdAndReturnsToTheStartScreen()
    {
        ontrigger.mitmespaev = 4;
        Start("surnud");
        Assert.False(Shown("paev"));
        Assert.True(Shown("manglabi"));
        Run("wait 5");
        // Exactly one ad request is logged over the whole five seconds.
        Assert.Single(Regex.Matches(output.ToString(), "ad: interstitial asked for"));
        Assert.Equal("avascene", Engine.SceneName);
        Assert.Equal(1f, ontrigger.mitmespaev);
    }

    [Fact]
    public void GameOverPutsTheStickAndTheLockBackForTheNextGame()
    {
        Start("mang");
        // Frees the stick and drops the hammer before taking the key, since only one item can be
        // held at a time.
        Run("enter maincamera haamer", "click haameractive", "stay maincamera takistus", "click haamrigatoo", "click asimaha",
            "enter maincamera voti", "click haameractive", "stay maincamera valisuks", "click lukkmaha");
        ontrigger.mitmespaev = 4;
        Start("surnud");
        // Waits out the game-over screen, then goes through the start button's ad and PLAY, the
        // tutorial and easy, and waits out the day screen back to the house.
        Run("wait 5.1", "click mangu", "wait 0.3", "click mangu", "click lahedmangu", "click easy", "wait 5.1");
        Assert.Equal("mang", Engine.SceneName);
        Assert.True(ontrigger.kaspulkees);
        Assert.True(Find("pulk").GetComponent<Rigidbody>().isKinematic);
        Run("enter maincamera voti", "click haameractive", "stay maincamera valisuks");
        Assert.True(Shown("lukkmaha"));
    }

    /// <summary>
    /// The start screen loads between 3.9 and 4.1 s.
    /// </summary>
    [Fact]
    public void WinScreenReturnsToTheStartScreen()
    {
        Start("voitnud");
        Run("wait 3.9");
        Assert.Equal("voitnud", Engine.SceneName);
        Run("wait 0.2");
        Assert.Equal("avascene", Engine.SceneName);
    }
}
