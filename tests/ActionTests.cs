/*
 * Scripted runs of the game check four office actions: opening the action panel, a gym workout, a
 * senate session and a press conference. Each test feeds a list of actions to Game.Play or
 * Game.Continue and checks with Game.InOrder that the expected output lines appear in that order.
 * It then reads the resulting state from OvalOfficeController.OOC or from a scene object.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ActionTests
{
    /// <summary>
    /// One fixed clock time, passed to every Continue run, so that each run starts from the same
    /// moment.
    /// </summary>
    static readonly DateTime Morning = new DateTime(2017, 1, 24, 10, 0, 0);

    [Fact]
    public void TheActionPanelTakesTheLockAndGivesItBack()
    {
        string output = Game.Play("Office PlayTrumpQuote", "Office PlayTrumpQuote", "Office PlayTrumpQuote", "TakeAction(Clone) CreateObject 1");
        Assert.True(Game.InOrder(output, "+ TakeAction(Clone) [image]", "- TakeAction(Clone) [image]", "+ TakeAction(Clone) [image]", "+ Senate(Clone) [image]"));
        Assert.Equal(4, output.Split('\n').Count(l => l.StartsWith("[sound] play Trumpism")));
        // While the senate panel is open, the office no longer takes clicks.
        Assert.False(OvalOfficeController.OOC.isClickable);
    }

    [Fact]
    public void AWorkoutDrainsEnergyAddsHealthAndRefills()
    {
        string output = Game.Continue("50 0 50 0 1", Morning, "Office PlayTrumpQuote", "TakeAction(Clone) CreateObject 0",
            "Gym(Clone) onWorkout arms", "wait 1", "wait 10", "Gym(Clone) OnReturn", "Office OnGym");
        Assert.True(Game.InOrder(output, "[sound] pause Radio", "- Office [image]", "+ RyanText: Yeah work out that arms!",
            "+ RyanText: You feel winded! You ought to rest.", "+ Energy [image] fill 0.0", "+ Energy [image]\n",
            "[ad] interstitial shown", "[sound] play Radio", "+ Office [image]", "+ Gym(Clone) [image]"));
        // +1 from the workout, -1 from the survival tick at 10 s with stress 10.
        Assert.Equal(50, OvalOfficeController.OOC.Health, 0.01f);
    }

    [Fact]
    public void TheSenateDrainsUntilTheFloorClosesAndCostsApproval()
    {
        string output = Game.Continue("50 0 100 50 1", Morning, "Office PlayTrumpQuote", "TakeAction(Clone) CreateObject 1",
            "wait 2", "Senate(Clone) Legislate Lower taxes", "wait 2.5");
        Assert.True(Game.InOrder(output, "+ RyanText: Lower taxes", "+ RyanText: *Idle chatter*"));
        // 2 s at 2 a second, then 2.5 s at 2 and 4 a second.
        Assert.Equal(100 - 5 - 15, GameObject.Find("Senate(Clone)").GetComponent<Gym>().Energy, 1f);
        Assert.Equal(45, OvalOfficeController.OOC.Stress);

        // A second run from another starting state waits 50 s, long enough for the floor to close
        // and cost approval.
        output = Game.Continue("50 0 100 0 1", Morning, "Office PlayTrumpQuote", "TakeAction(Clone) CreateObject 1", "wait 50");
        Assert.True(Game.InOrder(output, "- Floor [image]", "+ Outside [image]"));
        Assert.Equal(48, OvalOfficeController.OOC.ApprovalRating);
    }

    [Fact]
    public void APressConferenceBuildsASpeechAndArchivesIt()
    {
        // Opens the conference and taps the text button ten times, half a second apart, then calls
        // FinishSpeech twice.
        var actions = new[] { "Office PlayTrumpQuote", "TakeAction(Clone) CreateObject 2", "wait 0.5" }
            .Concat(Enumerable.Repeat(new[] { "click TextButton(Clone)", "wait 0.5" }, 10).SelectMany(a => a))
            .Concat(new[] { "Conference(Clone) FinishSpeech", "Conference(Clone) FinishSpeech" });
        string output = Game.Continue("50 0 100 80 1", Morning, actions.ToArray());
        var lines = output.Split('\n').ToList();
        // The finished speech is the line just before the one where the button text becomes
        // Finish.
        string speech = lines[lines.IndexOf("+ FinishText: Finish") - 1];
        Assert.StartsWith("+ Speech: ", speech);
        // Substring(10) drops the 10-character prefix "+ Speech: ".
        string[] words = speech.Substring(10).Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(10, words.Length);
        // Exactly the words at indexes 2, 5 and 8, every third word, end with an exclamation mark.
        Assert.Equal(new[] { 2, 5, 8 }, Enumerable.Range(0, 10).Where(i => words[i].EndsWith("!")));
        Assert.True(Game.InOrder(output, "+ FinishText: Return", "+ Archives [image]", "+ Document: " + speech.Substring(10),
            "[ad] interstitial shown", "+ Office [image]"));
        var office = OvalOfficeController.OOC;
        Assert.Equal((47f, 20f), (office.ApprovalRating, office.Stress));
    }
}
