/*
 * Tests the office's stat rules, its clock and its end-of-day exits, plus the advisor, newspaper
 * and servant interactions. Most tests continue a save written with known stats and a known time,
 * play a few actions, and read the result from OvalOfficeController.OOC, the saved files or the
 * output order. One test calls the stat methods directly to check clamping.
 */
using System;
using UnityEngine;
using Xunit;

public class OfficeTests
{
    /// <summary>
    /// Both times are one minute before five, on a Friday and on a Monday.
    /// </summary>
    static readonly DateTime Friday = new DateTime(2017, 1, 20, 16, 59, 0), Monday = new DateTime(2017, 1, 23, 16, 59, 0);

    [Fact]
    public void EveryTenSecondsScoreAndStressRiseAndHealthFalls()
    {
        string output = Game.Play("wait 10");
        Assert.Contains("+ HealthBar [image] fill 0.01", output);
        // The Stats lines hold approval, score, health, stress and day.
        Assert.Equal(new[] { "50", MathF.Log(51).ToString(), "99", "10", "1" }, Game.Stats);
    }

    [Fact]
    public void StatsStayWithinTheirBoundsAndHealthAtZeroCostsApproval()
    {
        Game.Play();
        var office = OvalOfficeController.OOC;
        office.IncreaseHealth(500);
        office.IncreaseStress(500);
        office.IncreaseApprovalRating(500);
        Assert.Equal((100f, 100f, 100f), (office.Health, office.Stress, office.ApprovalRating));
        office.DecreaseStress(500);
        Assert.Equal(0, office.Stress);
        office.Stress = 40;
        // Health reaching zero from 100 is expected to cost 5 approval, refill health to 100 and
        // take stress from 40 to 20.
        office.DecreaseHealth(150);
        Assert.Equal((95f, 100f, 20f), (office.ApprovalRating, office.Health, office.Stress));
    }

    [Fact]
    public void TheClockRunsToFiveAndFridayLeavesForTheWeekend()
    {
        // The save starts at 16:58. After 0.3 s it is 16:59, too early to leave; one more second
        // rings the cuckoo at 17:00, so the second exit click opens the weekend.
        string output = Game.Continue("50 0 100 0 1", new DateTime(2017, 1, 20, 16, 58, 0), "wait 0.3", "Office OnExitSign", "wait 1", "Office OnExitSign");
        Assert.True(Game.InOrder(output, "+ Timer: Friday,January 20 2017 04:59 PM", "+ NotifyText: It's not 5PM yet",
            "[sound] play Cuckoo", "+ ExitArrow [image]", "+ Timer: Friday,January 20 2017 05:00 PM", "+ NotifyText: Time To Leave!",
            "- ExitArrow [image]", "+ Weekend(Clone) [image]"));
        Assert.Equal(new DateTime(2017, 1, 20, 17, 0, 0), OvalOfficeController.OOC.TimeManager.DT);
        Assert.Equal(1, OvalOfficeController.OOC.Stress);
    }

    [Fact]
    public void MondayToThursdayLeavesForTheNextMorning()
    {
        // Leaving on Monday at day 4 with health 80 and stress 40 leads to Tuesday at day 5 with
        // health 90 and stress 10.
        string output = Game.Continue("50 0 80 40 4", Monday, "wait 1", "Office OnExitSign");
        Assert.Contains("+ Timer: Tuesday,January 24 2017 09:01 AM", output);
        var office = OvalOfficeController.OOC;
        Assert.Equal((90f, 10f, 5), (office.Health, office.Stress, office.day));
        Assert.Equal(new DateTime(2017, 1, 24, 9, 0, 0), Game.SavedTime.AddMinutes(-1));
    }

    [Theory]
    [InlineData("MarALago", 49f, 100f, 0f)]
    [InlineData("RelaxAtWhiteHouse", 50f, 100f, 0f)]
    [InlineData("WorkThroughWeekend", 55f, 70f, 70f)]
    public void AWeekendChoiceChangesTheStatsAndWaitsTillMonday(string choice, float approval, float health, float stress)
    {
        // Every choice starts on Friday from approval 50, health 80 and stress 40. Each should end
        // on Monday at 9:00, day 4, with the office clickable.
        Game.Continue("50 0 80 40 1", Friday, "wait 1", "Office OnExitSign", "Weekend(Clone) " + choice, "Weekend(Clone) destroy");
        var office = OvalOfficeController.OOC;
        Assert.Equal((approval, health, stress, 4, true), (office.ApprovalRating, office.Health, office.Stress, office.day, office.isClickable));
        Assert.Equal(new DateTime(2017, 1, 23, 9, 0, 0), office.TimeManager.DT);
        Assert.Null(GameObject.Find("Weekend(Clone)"));
    }

    [Fact]
    public void AdvisorsReportAndTakePraiseOrFiring()
    {
        string output = Game.Play("Office OnAdvisorClick 0", "AdvisorTalk OnPraise", "AdvisorTalk OnFired", "AdvisorTalk OnOkThanks");
        Assert.True(Game.InOrder(output, "+ AdvisorName: Chief", "+ AdvisorText: Chief news ", "[sound] play Fantastic",
            "+ AdvisorText: Chief praise ", "[sound] play YoureFired", "+ AdvisorText: Chief fired ", "- AdvisorName: Chief"));
    }

    [Fact]
    public void TheNewspaperFadesAndTheServantFeeds()
    {
        // The notification is gone within four seconds. Feeding leaves health 98, stress 0 and the
        // office clickable.
        string output = Game.Play("Office OnNewspaper", "wait 4", "Office OnBell", "Servant(Clone) EatFood", "Servant(Clone) ToggleIsClicable", "Servant(Clone) destroy");
        Assert.True(Game.InOrder(output, "[sound] play FakeNews", "+ Notification(Clone) [image]", "- Notification(Clone) [image]",
            "+ Servant(Clone) [image]", "- Servant(Clone) [image]"));
        var office = OvalOfficeController.OOC;
        Assert.Equal((98f, 0f, true), (office.Health, office.Stress, office.isClickable));
    }

    [Fact]
    public void ALockedRoomIgnoresClicks()
    {
        // OnBell opens the servant first. Each click after it is expected to leave nothing in the
        // output.
        string output = Game.Play("Office OnBell", "Office OnNewspaper", "Office OnAdvisorClick 0", "Office BootComputer", "Office OnExitSign");
        Assert.DoesNotContain("FakeNews", output);
        Assert.DoesNotContain("Advisor", output);
        Assert.DoesNotContain("Computer", output);
        Assert.DoesNotContain("Notification", output);
    }
}
