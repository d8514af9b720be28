/*
 * Drives the solitaire game end to end through Player's text commands, checking the Screen and
 * Board text dumps and, at times, PegBoard.instance and saved StatEntryData directly. Each test
 * sends commands through Run, and some use Leave or the pegs' pointer methods to set up a position
 * that would take many moves to reach. In board dumps, ' ' is no hole, 'O' a peg and '.' an empty
 * hole, while '*' and 'R' mark a legal target and a recoloured peg.
 */
using System.Linq;
using Solitaire;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so every test lives in this one class and they run one at a time,
// each from cleared PlayerPrefs and a fresh load of the menu.
public class GameTests
{
    /// <summary>
    /// Nine rows of nine characters, so pegs[x, y] is character 10 * y + x, counting the newline;
    /// the centre hole 4,4 is index 44.
    /// </summary>
    const string English = "         \n   OOO   \n   OOO   \n OOOOOOO \n OOO.OOO \n OOOOOOO \n   OOO   \n   OOO   \n         ";

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Player.Start();
    }

    /// <summary>
    /// Only the screen after the last command is returned, so the screens in between go unchecked.
    /// </summary>
    static string Run(params string[] commands)
    {
        foreach (string command in commands)
            Player.Do(command);
        return Player.Screen();
    }

    // Every hole but the given x, y pairs is emptied.
    static void Leave(params int[] pegs)
    {
        // Holes with state none lie outside the layout and keep it, so the board's shape is
        // unchanged.
        foreach (Peg peg in PegBoard.instance.pegs)
            if (peg.pegState != PegState.none)
                peg.pegState = PegState.empty;
        // Arguments are read as x, y pairs, so Leave(3, 4, 4, 4) keeps pegs at 3,4 and 4,4.
        for (int i = 0; i < pegs.Length; i += 2)
            PegBoard.instance.pegs[pegs[i], pegs[i + 1]].pegState = PegState.occupied;
    }

    [Fact]
    public void PlayLoadsTheFirstLayoutAndTheTutorialOnTheFirstLoadOnly()
    {
        Assert.Contains("Mute: off", Player.Screen());
        Assert.Contains("Instructions: Instructions", Run("play"));
        // 81 is the full nine by nine grid, including the places outside the cross.
        Assert.Equal(81, PegBoard.instance.pegs.Length);
        Assert.Contains("Layout Name: English\n", Player.Screen());
        Assert.Equal(English, Player.Board());
        Assert.Contains("Instructions: To move a peg,", Run("wait 2"));
        Assert.Contains("Instructions: The selected peg", Run("wait 4"));
        Assert.DoesNotContain("Instructions", Run("close"));
        // A second play in the same session no longer shows the tutorial.
        Assert.DoesNotContain("Instructions", Run("exit", "play"));
    }

    [Fact]
    public void LayoutsWrapBothWaysAndOnlyEasyOnesAllowDiagonalJumps()
    {
        // Prev from the first layout wraps to the last one, European Easy.
        Assert.Contains("Layout Name: European Easy", Run("play", "prev"));
        Assert.Contains("Layout Name: English\n", Run("next"));
        // On English Easy, the diagonal 2,4 to 4,2 over 3,3 is accepted after the opening jump.
        Assert.Contains("Layout Name: English Easy", Run("next", "start", "drag 4 2 4 4", "drag 2 4 4 2"));
        Assert.Equal(PegState.empty, PegBoard.instance.pegs[3, 3].pegState);
        Assert.Equal(PegState.occupied, PegBoard.instance.pegs[4, 2].pegState);
    }

    [Fact]
    public void PointerDownMarksLegalTargetsAndOnlyLegalJumpsMove()
    {
        // Before start, a drag leaves the board as laid out.
        Run("play", "drag 4 2 4 4");
        Assert.Equal(English, Player.Board());
        Run("start");
        // Pressing peg 4,2 and letting a wait pass marks only the centre hole 4,4 as a target.
        PegBoard.instance.pegs[4, 2].OnPointerDown(null);
        Run("wait 0");
        Assert.Equal(English.Remove(44, 1).Insert(44, "*"), Player.Board());
        PegBoard.instance.pegs[4, 2].OnPointerUp(null);
        Run("drag 4 2 4 4");
        string moved = Player.Board();
        Assert.Equal("   O.O   \n OOO.OOO \n OOOOOOO ", moved.Substring(20, 29));
        // The first legal move counts as one game started for English.
        Assert.Equal(1, StatEntryData.Load("English").started);
        // Onto a peg, over an empty hole, too far, diagonal on a normal layout.
        Run("drag 4 6 4 4", "drag 4 1 4 3", "drag 4 6 4 3", "drag 2 4 4 2");
        Assert.Equal(moved, Player.Board());
        Run("drag 4 5 4 3");
        Assert.Equal(PegState.occupied, PegBoard.instance.pegs[4, 3].pegState);
        // A second legal move, 4,5 over 4,4 into 4,3, doesn't raise the started count again.
        Assert.Equal(1, StatEntryData.Load("English").started);
    }

    [Fact]
    public void UndoRestoresTheBoardStepByStep()
    {
        Run("play", "start");
        string start = Player.Board();
        Run("drag 4 2 4 4");
        string first = Player.Board();
        Run("drag 4 5 4 3", "undo");
        Assert.Equal(first, Player.Board());
        Run("undo");
        Assert.Equal(start, Player.Board());
        // With no moves left to undo, undo leaves the starting board.
        Run("undo");
        Assert.Equal(start, Player.Board());
    }

    [Fact]
    public void GameOverSavesStatsAndShowsTheResult()
    {
        Run("play", "close", "start", "drag 4 2 4 4");
        Transform noMoreMoves = Object.FindObjectsOfType<Text>().Single(t => t.name == "No More Moves").transform;
        // Three pegs remain; jumping 3,4 over 4,4 to 5,4 leaves 5,4 and 4,1, which can't jump, so
        // the game ends.
        Leave(3, 4, 4, 4, 4, 1);
        Run("drag 3 4 5 4", "wait 1");
        // One wait after the end, the No More Moves text sits at the origin; with a single peg
        // left it sits at 0, 565 instead.
        Assert.Equal(Vector3.zero, noMoreMoves.localPosition);
        Assert.Contains("Result: 96%\nComplete", Run("wait 2"));
        Assert.Contains("New High Score", Run("wait 2"));
        Assert.Contains("Diagonal: off", Run("wait 2"));
        StatEntryData stats = StatEntryData.Load("English");
        Assert.Equal((1, 96), (stats.completed, (int)stats.best));

        Run("start", "drag 4 2 4 4");
        Leave(3, 4, 4, 4, 4, 1);
        // An equal score of 96% doesn't count as a new high score.
        Assert.DoesNotContain("New High Score", Run("drag 3 4 5 4", "wait 5"));

        Run("start", "drag 4 2 4 4");
        Leave(3, 4, 4, 4);
        Assert.Contains("Result: 100%", Run("drag 3 4 5 4", "wait 1"));
        Assert.Equal(new Vector3(0, 565, 0), noMoreMoves.localPosition);
        Assert.Contains("New High Score", Run("wait 3"));
        // All three finished games count as completed, the repeated 96% included.
        Assert.Equal(3, StatEntryData.Load("English").completed);
    }

    [Fact]
    public void AbandonRestoresTheLayoutAndStopsTheDrags()
    {
        Run("play", "start", "drag 4 2 4 4", "abandon");
        Assert.Equal(English, Player.Board());
        // After abandon, drags no longer move pegs.
        Run("drag 4 2 4 4");
        Assert.Equal(English, Player.Board());
    }

    [Fact]
    public void InterstitialShowsEveryOtherStartAndTheBackgroundChangesEverySecondGame()
    {
        Run("play");
        Image background = Object.FindObjectsOfType<Image>().Single(i => i.name == "Background");
        for (int game = 1; game <= 3; game++)
        {
            bool ready = AdManager.interstitialReady;
            Sprite before = background.sprite;
            Assert.DoesNotContain("Diagonal", Run("start"));
            // Each start flips interstitialReady, and across these three games the background
            // sprite changes only on the second.
            Assert.NotEqual(ready, AdManager.interstitialReady);
            Assert.Equal(game == 2, before != background.sprite);
            Run("abandon");
        }
    }

    [Fact]
    public void StatsWindowListsEveryLayoutAndReloadsOnOpening()
    {
        Run("play", "stats");
        // The stats window first lists only the normal layouts; easy switches the list to the easy
        // ones.
        Assert.Equal(new[] { "English", "European" }, Object.FindObjectsOfType<StatEntry>().Select(e => e.layoutName));
        Run("easy");
        Assert.Equal(new[] { "English Easy", "European Easy" }, Object.FindObjectsOfType<StatEntry>().Select(e => e.layoutName));
        Run("close", "start", "drag 4 2 4 4", "abandon", "stats", "normal");
        // Reopening the window reloads it, so the abandoned game shows as started but not
        // completed.
        Assert.Contains("Name: English\nStarted: 1\nCompleted: 0\nBest: 0%", Player.Screen());
        string screen = Run("esc");
        Assert.DoesNotContain("Started", screen);
        Assert.Contains("Layout Name: English", screen);
    }

    [Fact]
    public void ChosenPegColourRecoloursSavesAndReloads()
    {
        Run("play", "pegs", "peg 2");
        // Choosing the second peg colour draws every peg as 'R' and sets the particle start colour
        // to opaque red.
        Assert.Equal(English.Replace('O', 'R'), Player.Board());
        Assert.Equal(new Color(1, 0, 0, 1), PegBoard.instance.particle.startColor);
        Run("exit", "play");
        Assert.Equal(English.Replace('O', 'R'), Player.Board());
        Run("pegs", "esc");
        // Escape destroys the chooser window and returns to the game screen.
        Assert.Empty(Object.FindObjectsOfType<PegChooserWindow>());
        Assert.Contains("Layout Name", Player.Screen());
    }

    [Fact]
    public void MuteIsRememberedAndEscapeGoesBackToTheMenu()
    {
        // Muting sets the master volume to -80, and the setting is still on after play and escape;
        // unmuting gives -10.
        Assert.Contains("Master volume: -80", Run("mute"));
        Assert.Contains("Mute: on\nMaster volume: -80", Run("play", "esc"));
        Assert.Contains("Master volume: -10", Run("mute", "esc"));
        // After returning to the menu there is still exactly one Music object.
        Assert.Single(Object.FindObjectsOfType<Music>());
    }
}
