/*
 * Covers the menu, the intro and the two endings, driving the game through Host with the save
 * folder that Game manages. Game.Run and Game.Play make a new folder, while direct Host.Run calls
 * and Game.Continue reuse the one just written. That lets a test write a save and then load it.
 * Results are read from the output order, the saved files and OvalOfficeController.OOC.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuAndEndingTests
{
    [Fact]
    public void NewGameWritesTheStartTimeAndLoadsTheIntro()
    {
        string output = Game.Run("click New");
        Assert.True(Game.InOrder(output, "[ad] banner Top hidden", "[ad] banner BottomLeft hidden", "== Intro =="));
        // Starting a new game writes noon of 2017-01-20 as the saved time.
        Assert.Equal(new DateTime(2017, 1, 20, 12, 0, 0), Game.SavedTime);
    }

    [Fact]
    public void TheMenuOffersContinueOnlyWithASave()
    {
        string output = Game.Run("click Continue");
        Assert.Contains("Continue is not interactable", output);
        Assert.DoesNotContain("+ IntroLabel: Intro", output);

        Game.Save("40 12 80 30 3", new DateTime(2017, 1, 24, 10, 30, 0));
        // Host.Run keeps the folder Game.Save just filled, so Continue finds these stats. New is
        // expected to be locked, and Continue to load Main2 at the saved clock.
        output = Host.Run("click New", "click Continue");
        Assert.True(Game.InOrder(output, "+ IntroLabel: Intro", "New is not interactable", "== Main2 ==", "+ Timer: Tuesday,January 24 2017 10:30 AM"));
        var office = OvalOfficeController.OOC;
        Assert.Equal((40f, 12f, 80f, 30f, 3), (office.ApprovalRating, office.Score, office.Health, office.Stress, office.day));
        Assert.Contains("== Intro ==", Host.Run("click Intro"));
    }

    [Fact]
    public void TheIntroRevealsFlagPutinAndPlayInTurn()
    {
        // The waits add up from the New click. By 5.5 s both themes have played, and by 11.5 s the
        // flag has shown and hidden with no Putin. Putin appears by 21.5 s and Play by 22.5 s, or
        // at once on a tap.
        string output = Game.Run("click New", "wait 2.5", "wait 3", "wait 6");
        Assert.True(Game.InOrder(output, "[sound] play Theme", "[sound] play SovietTheme", "+ Flag [image]", "- Flag [image]"));
        Assert.DoesNotContain("Putin", output);
        output = Game.Run("click New", "wait 12.5", "wait 9");
        Assert.Contains("+ Putin [image]", output);
        Assert.DoesNotContain("PlayLabel", output);
        output = Game.Run("click New", "wait 22.5", "Intro OnPlay");
        Assert.True(Game.InOrder(output, "+ PlayLabel: Play", "== Main2 =="));
        Assert.Contains("+ PlayLabel: Play", Game.Run("click New", "tap 100 100"));
    }

    [Fact]
    public void TheRussiaButtonEndsTheRunWithTheFinalScore()
    {
        // The stats are approval 50, score 120, health 100, stress 0 and day 10. The first press
        // only warns, and the second loads RussiaEscape exactly once.
        string output = Game.Continue("50 120 100 0 10", new DateTime(2017, 1, 24, 10, 0, 0),
            "Office OnRussiaButton", "Office OnRussiaButton", "RussiaEscape EndTrip", "RussiaEscape GoToMenu", "click New");
        Assert.True(Game.InOrder(output, "+ NotifyText: DO NOT PUSH!", "== RussiaEscape ==", "+ FinalScore: Final score: 220",
            "- Map [image]", "+ PutinTrump [image]", "[ad] interstitial shown", "== Menu ==", "== Intro =="));
        Assert.Equal(1, Game.Count(output, "== RussiaEscape =="));
    }

    [Fact]
    public void ApprovalReachingZeroEndsTheRun()
    {
        string output = Game.Continue("2 10 100 0 3", new DateTime(2017, 1, 24, 10, 0, 0),
            "Office PlayTrumpQuote", "TakeAction(Clone) CreateObject 2", "Conference(Clone) FinishSpeech", "Conference(Clone) FinishSpeech");
        Assert.True(Game.InOrder(output, "== RussiaEscape ==", "+ FinalScore: Final score: 19"));
        // Ending the run deletes both save files.
        Assert.False(File.Exists(Game.Saved("Stats")) || File.Exists(Game.Saved("CurrentTime")));
    }

    [Fact]
    public void DraggingOverTheMapClearsBlocksWhereThePointerIs()
    {
        Game.Play("Office OnRussiaButton", "Office OnRussiaButton", "drag 640 360 700 360");
        var map = GameObject.Find("Map").GetComponent<Image>().sprite.texture;
        // The pointer starts on world (2, 2.5), which is pixel (50, 50).
        Assert.Equal(0, map.GetPixel(50, 50).a);
        // Rows 50 to 59 above the start pixel are cleared, but row 60 and column 49 are not. Pixel
        // (75, 55) along the drag is cleared too.
        Assert.Equal(0, map.GetPixel(50, 59).a);
        Assert.Equal(1, map.GetPixel(50, 60).a);
        Assert.Equal(1, map.GetPixel(49, 50).a);
        Assert.Equal(0, map.GetPixel(75, 55).a);
    }

    [Fact]
    public void QuittingSavesTheClockAndStatsForContinue()
    {
        Game.Play("wait 10");
        var saved = Game.SavedTime;
        // Ten seconds in the office move the saved clock to 12:44, which Continue then shows.
        Assert.Equal(new DateTime(2017, 1, 20, 12, 44, 0), saved);
        string output = Host.Run("click Continue");
        Assert.Contains("+ Timer: Friday,January 20 2017 12:44 PM", output);
        Assert.Equal(float.Parse(Game.Stats[1]), OvalOfficeController.OOC.Score);
        Assert.True(OvalOfficeController.OOC.Score > 0);
    }
}
