/*
 * Tests minigolf, sharing and the digit validator. The golf tests enter the course from the
 * office, shoot with screen drags and taps, and check stroke counts, win text and ball state in
 * the output and scene. Sharing is checked through the printed Android intent lines and the
 * screenshot files in the save folder.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class MinigolfAndShareTests
{
    static readonly string[] Golf = { "Office OnEnterMinigolf", "Canvas SpawnCourse 0" };
    /// <summary>
    /// A drag straight up from near the bottom of the screen. From course 0's start it is expected
    /// to sink the ball in one stroke.
    /// </summary>
    static readonly string Up = "drag 640 100 640 400";

    static string PlayGolf(params string[] actions) => Game.Play(Golf.Concat(actions).ToArray());

    [Fact]
    public void AHoleInOneWinsAndReturnsToTheOffice()
    {
        // Continuing a save shows that golf leaves the office stats unchanged. Retry resets the
        // strokes to 0.
        string output = Game.Continue("40 12 80 30 3", new System.DateTime(2017, 1, 24, 10, 0, 0),
            Golf.Concat(new[] { Up, "wait 6", "Canvas Retry", Up, "wait 6", "Canvas ReturnToOffice" }).ToArray());
        Assert.True(Game.InOrder(output, "== Minigolf ==", "- Courses: Pick a course", "+ Strokes: 0 Strokes", "[sound] play Swing",
            "+ Strokes: 1 Strokes", "[sound] play BallGoIn", "[animator] trigger Hole in One", "+ InGameMenu: Retry or back to the office",
            "+ YouWin: You win!", "[sound] play Again", "- YouWin: You win!", "+ Strokes: 0 Strokes", "+ Strokes: 1 Strokes", "+ YouWin: You win!", "== Main2 =="));
        var office = OvalOfficeController.OOC;
        Assert.Equal((40f, 12f, 80f, 30f, 3), (office.ApprovalRating, office.Score, office.Health, office.Stress, office.day));
    }

    [Fact]
    public void OnlyAHoleInOnePlaysTheToast()
    {
        // The tap before the shot adds a stroke, so the hole takes two and no animator trigger
        // fires.
        string output = PlayGolf("tap 640 100", "wait 0.5", Up, "wait 6");
        Assert.Contains("+ Strokes: 2 Strokes", output);
        Assert.Contains("+ YouWin: You win!", output);
        Assert.DoesNotContain("[animator]", output);
    }

    [Fact]
    public void ABallOffTheGreenGoesBackToItsStart()
    {
        // A sideways drag sends the ball off the green. Two seconds later it is back at the origin
        // and can be shot again.
        string output = PlayGolf("drag 400 300 700 300", "wait 2");
        var ball = GameObject.Find("Ball");
        Assert.Equal("(0.00, 0.00, 0.00)", ball.transform.position.ToString());
        Assert.DoesNotContain("YouWin", output);
        Assert.True(ball.transform.parent.GetComponent<GolfLevelControls>().CanShoot);
    }

    [Fact]
    public void EscapeTwiceWithinASecondLeavesTheCourse()
    {
        // Presses 1.5 s apart leave the course in place. Two quick presses hide the strokes and
        // show the course picker again.
        string output = PlayGolf("key Escape", "wait 1.5", "key Escape");
        Assert.Equal(1, Game.Count(output, "- Courses: Pick a course"));
        Assert.Equal(0, Game.Count(output, "- Strokes: 0 Strokes"));
        output = PlayGolf("key Escape", "key Escape");
        Assert.True(Game.InOrder(output, "+ Strokes: 0 Strokes", "- Strokes: 0 Strokes", "+ Courses: Pick a course"));
    }

    [Fact]
    public void TheMenuSharesTheStoreLink()
    {
        string output = Game.Run("Share ShareGameRemote");
        Assert.Contains("[android] startActivity android.content.Intent action=android.content.Intent.ACTION_SEND extra android.content.Intent.EXTRA_TEXT=https://", output);
        // Single also requires that exactly one Android line is printed.
        Assert.EndsWith(" type=text/plain", output.Split('\n').Single(l => l.StartsWith("[android]")));
    }

    [Fact]
    public void TheOfficeSharesNumberedScreenshots()
    {
        string output = Game.Play("Share ShareScreen", "Share ShareScreen");
        for (int i = 0; i < 2; i++)
        {
            // Each share writes the next numbered file. The checked bytes are the PNG signature
            // and, from offset 16, the header's width and height.
            string path = Path.Combine(Game.Dir, "Screenshots", $"Screenshot{i}.png");
            Assert.Contains($"EXTRA_STREAM=file://{path} type=image/png", output);
            byte[] png = File.ReadAllBytes(path);
            Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take(8));
            Assert.Equal(new byte[] { 0, 0, 5, 0, 0, 0, 2, 208 }, png.Skip(16).Take(8));
        }
    }

    [Fact]
    public void TheDigitValidatorTakesDigitsOnly()
    {
        var validator = new TMP_DigitValidator();
        string text = "12";
        int caret = 2;
        // A digit is inserted at the caret, which moves past it. A letter returns '\0' and leaves
        // the text and caret unchanged.
        Assert.Equal('7', validator.Validate(ref text, ref caret, '7'));
        Assert.Equal(("127", 3), (text, caret));
        Assert.Equal('\0', validator.Validate(ref text, ref caret, 'a'));
        Assert.Equal(("127", 3), (text, caret));
    }
}
