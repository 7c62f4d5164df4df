/*
 * Exercises the office devices (computer, news channel, cellphone, phone, stereo and television)
 * by sending scripted actions through Game.Play, which first starts a new game and enters the
 * office. Most tests check the output with Game.InOrder, which looks for each expected text after
 * the end of the previous match. The lines therefore need only appear in that order, while
 * Game.Count tallies exact whole lines. Several tests then read the shared
 * OvalOfficeController.OOC to check stats and whether the office takes clicks again.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class DeviceTests
{
    [Fact]
    public void TheComputerTweetsToTheNewsAndShutsDown()
    {
        // The first OnTweet comes before Twitter is open, and the count of one news screen below
        // expects it to post nothing. The second OnTweet posts the typed text.
        string output = Game.Play("Office BootComputer", "wait 1", "Computer(Clone) OnTweet", "Computer(Clone) OnTwitter", "type TwitterText Hello",
            "Computer(Clone) OnTweet", "wait 1", "CNN(Clone) OnShutdown", "Computer(Clone) OnShutdown", "wait 1");
        // \\n here is a backslash and an n in the text itself, not a line break. The clock reads
        // 12:12 after the four seconds spent reaching the office, and 12:16 after the shutdown and
        // one more second.
        Assert.True(Game.InOrder(output, "[ad] banner BottomRight shown", "+ ApprovalText: Approval Rating\\n%50", "+ Stress [image] fill 0.00",
            "+ Timer: Friday,January 20 2017 12:12 PM", "+ Twitter [image]", "+ TwitterText: Hello", "[sound] pause Radio", "+ CNN(Clone) [image]",
            "+ TweetText: Hello", "+ TimeStamp: Jan 20 2017 12:12 PM", "[sound] play Radio", "+ ApprovalText: Approval Rating\\n%49",
            "[ad] interstitial shown", "+ Office [image]", "+ Timer: Friday,January 20 2017 12:16 PM"));
        Assert.Equal(1, Game.Count(output, "+ CNN(Clone) [image]"));
        Assert.Equal(49, OvalOfficeController.OOC.ApprovalRating);
        // A shown interstitial is used up: the next shutdown loads a new one for the one after.
        output = Game.Play(Enumerable.Repeat(new[] { "Office BootComputer", "Computer(Clone) OnShutdown", "wait 1" }, 3).SelectMany(a => a).ToArray());
        // Three boot-and-shutdown rounds produce only two interstitials, so one round has none
        // ready.
        Assert.Equal(2, Game.Count(output, "[ad] interstitial shown"));
    }

    [Fact]
    public void TheComputerAppsAndItsSurvivalTick()
    {
        string output = Game.Play("Office BootComputer", "Computer(Clone) OnNuke", "Computer(Clone) AddToNukeCode 1", "Computer(Clone) AddToNukeCode 2",
            "Computer(Clone) OnNukeEnter", "Computer(Clone) OnNukeClear", "Computer(Clone) AddToNukeCode 3", "Computer(Clone) OnClearNukeCode",
            "Computer(Clone) OnNuke", "Computer(Clone) OnEmails", "wait 5");
        // The bare \n is a real line break, so the match must end there. That finds an emptied
        // LaunchCode line rather than the start of a longer one.
        Assert.True(Game.InOrder(output, "[sound] play NuclearSiren", "+ Nuke [image]", "+ LaunchCode: 12",
            "+ LaunchCode: You were actually never given the launch codes", "+ LaunchCode: \n", "+ LaunchCode: 3", "+ LaunchCode: \n",
            "[sound] stop NuclearSiren", "- Nuke [image]", "+ Emails: No new emails"));
        // After the five-second wait, the score is expected to be exactly ln 50.
        Assert.Equal(MathF.Log(50), OvalOfficeController.OOC.Score);
        Assert.Equal(1, OvalOfficeController.OOC.Stress);
    }

    [Fact]
    public void TheNewsCloseButtonShowsAfterTenSecondsOrATap()
    {
        var tweet = new[] { "Office BootComputer", "Computer(Clone) OnTwitter", "type TwitterText Hello", "Computer(Clone) OnTweet" };
        string output = Game.Play(tweet.Concat(new[] { "wait 9.5" }).ToArray());
        // No line naming CloseLabel appears 9.5 seconds after the tweet. It shows by 10.5 seconds,
        // or after a tap one second in.
        Assert.DoesNotContain("CloseLabel", output);
        Assert.Contains("+ CloseLabel: Close", Game.Play(tweet.Concat(new[] { "wait 10.5" }).ToArray()));
        Assert.Contains("+ CloseLabel: Close", Game.Play(tweet.Concat(new[] { "wait 1", "tap 5 5" }).ToArray()));
    }

    [Fact]
    public void TheCellphoneOpensWithTheRightBannerHidden()
    {
        string output = Game.Play("Office OnCellphone", "Cellphone(Clone) OnShutdown");
        // The right banner, shown on entering the office, is hidden once the cellphone opens. Here
        // \n is a real line break, so nothing may follow the label on that ApprovalText line.
        Assert.True(Game.InOrder(output, "[ad] banner BottomRight shown", "[ad] banner BottomLeft shown", "[ad] banner BottomRight hidden",
            "+ Cellphone(Clone) [image]", "+ ApprovalText: Approval Rating\n", "- Cellphone(Clone) [image]"));
    }

    [Fact]
    public void ThePhoneCallsAContactAndUnlocksOnReturn()
    {
        string output = Game.Play("Office OnPhone", "Office OnStereo", "Phone(Clone) OnCall 1", "Phone(Clone) OnReturn");
        Assert.True(Game.InOrder(output, "+ Phone(Clone) [image]", "- Main [image]", "+ PersonCalled [image]",
            "+ TrumpText: Secretary news 1", "+ PersonResponse: Secretary praise 1", "- Phone(Clone) [image]"));
        Assert.DoesNotContain("Stereo", output);
        Assert.True(OvalOfficeController.OOC.isClickable);
    }

    [Fact]
    public void TheStereoPlaysATrackOnTheRadio()
    {
        string output = Game.Play("Office OnStereo", "Stereo(Clone) OnPlay 2");
        Assert.True(Game.InOrder(output, "+ Stereo(Clone) [image]", "[sound] stop Radio", "[sound] play Music2", "- Stereo(Clone) [image]"));
        Assert.True(OvalOfficeController.OOC.isClickable);
    }

    [Fact]
    public void TheTelevisionCyclesThreeChannelsThenOff()
    {
        string output = Game.Play("Office CycleTelevision", "wait 1", "Office CycleTelevision", "Office CycleTelevision", "Office CycleTelevision", "wait 1", "Office CycleTelevision");
        Assert.True(Game.InOrder(output, "[particles] AngerClouds play", "[sound] play Steam", "+ TVText: Channel 1", "+ Timer: Friday,January 20 2017 12:12 PM",
            "[particles] AngerClouds play", "[sound] play Steam", "+ TVText: Channel 2", "+ TVText: Channel 3", "- TV [image]",
            "+ Timer: Friday,January 20 2017 12:16 PM", "+ TVText: Channel 1"));
        // Steam plays on three of the five cycles. The expected stress is written as 20 - 5 + 20,
        // which is 35.
        Assert.Equal(3, Game.Count(output, "[sound] play Steam"));
        Assert.Equal(20 - 5 + 20, OvalOfficeController.OOC.Stress);
    }
}
