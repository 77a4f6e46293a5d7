/*
 * Tests drive the whole game by building a fresh scene for each test, then feeding text lines to
 * Program.Handle. A line either presses a named button or advances time with "wait N". The tests
 * then inspect scene objects, PlayerPrefs, the Play Games platform's records and everything
 * written to the console. Helpers wrap the common sequences: choosing a one- or two-player round
 * from the menu, and hitting the ball by holding the power meter for a set time. Console text is
 * captured per test, so checks for sounds, ads, links and logs only see what the current test
 * caused.
 */
using System;
using System.IO;
using System.Linq;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time, each from a freshly built scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, driven through the start's scene and typed lines,
/// then the rules that those rest on.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Collects all console output written since this instance's constructor ran; the Contains
    /// checks and AdsShown read it, so output from earlier tests never counts.
    /// </summary>
    readonly StringWriter screen = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own writer, a newly
    /// started engine and one stepped frame before its first line is handled.
    /// </summary>
    public GameTests()
    {
        // Redirected before Engine.Start so that output produced while the scene is built lands in
        // this test's writer too.
        Console.SetOut(screen);
        Engine.Start(Scene.Build);
        Engine.Step();
    }

    /// <summary>
    /// Lines are handled strictly in order, and each one sees the state the earlier ones left, so a
    /// "wait" between two presses decides how far the game moved.
    /// </summary>
    static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Handle(line);
        }
    }

    /// <summary>
    /// The first press starts the meter and the second shoots, so the shot's power is whatever the
    /// meter reached in meterSeconds. The meter test puts 2.5 s at power 45 to 55. The tests use
    /// 4.9 s for a hole in one on course 0, 0.25 s for a tap and 2.5 s for a medium shot.
    /// </summary>
    static void Hit(float meterSeconds)
    {
        Play("PowerBar.PowerButton", "wait " + meterSeconds, "PowerBar.PowerButton");
    }

    /// <summary>
    /// Single throws when there are zero or several objects of the type, so a stray duplicate or a
    /// missing object fails the test here.
    /// </summary>
    static T Find<T>()
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Single();
    }

    /// <summary>
    /// Normal mode asks for a player count and Practice does not, so "wait 0" takes that place when
    /// another mode is given. The course is a zero-based index into Menu.menu.courses; course 2
    /// posts to LEADERBOARD_ID_COURSE_3. The closing 0.1 s wait runs before Find looks for the one
    /// SinglePlayer.
    /// </summary>
    static SinglePlayer OnePlayer(int course, string mode = "Menu.Normal")
    {
        Play("Menu.Play", mode, mode == "Menu.Normal" ? "Menu.Players 1" : "wait 0", "Menu.Courses " + course, "wait 0.1");
        return Find<SinglePlayer>();
    }

    /// <summary>
    /// Always starts a two-player game of course 0.
    /// </summary>
    static TwoPlayer TwoPlayers()
    {
        Play("Menu.Play", "Menu.Normal", "Menu.Players 2", "Menu.Courses 0", "wait 0.1");
        return Find<TwoPlayer>();
    }

    /// <summary>
    /// Splitting on the marker gives one more piece than there are matches: text containing the
    /// marker twice splits into three pieces, giving 2.
    /// </summary>
    int AdsShown()
    {
        return screen.ToString().Split("ad shown: video").Length - 1;
    }

    /// <summary>
    /// Joins with single spaces so a whole row of scorecard texts can be compared with one string.
    /// </summary>
    static string Texts(UnityEngine.UI.Text[] texts)
    {
        return string.Join(" ", texts.Select(t => t.text));
    }

    [Fact]
    public void StartSetsUpAdsAndPlayGamesSignsInAndOrbitsTheMenuCamera()
    {
        // Taken before any time passes, so a changed x afterwards shows the menu camera moved
        // during the one-second wait.
        Vector3 before = Find<RotateCamera>().transform.position;
        Play("wait 1");
        Assert.Contains("Unity Ads initialized", screen.ToString());
        Assert.True(Menu.menu.signedIn);
        Assert.Equal(1, PlayerPrefs.GetInt("signedin"));
        Assert.True(Menu.menu.menuCam.gameObject.activeInHierarchy);
        Assert.NotEqual(before.x, Find<RotateCamera>().transform.position.x);
    }

    [Fact]
    public void ChoosingAGameActivatesTheCourseAloneAndTheMode()
    {
        Play("Menu.Play", "Menu.Normal", "Menu.Players 2", "Menu.Courses 1");
        // Only the chosen course stays active, and its index is stored under "course".
        Assert.Equal(new[] { false, true, false, false }, Menu.menu.courses.Select(c => c.activeSelf));
        Assert.Equal(1, PlayerPrefs.GetInt("course"));
        Assert.True(Menu.menu.twoPlayer.activeSelf);
        Assert.False(Menu.menu.singlePlayer.activeSelf);
        Assert.False(Menu.menu.menuCam.gameObject.activeSelf);
        Assert.False(Menu.menu.coursesPanel.activeSelf);
    }

    [Fact]
    public void SignInPromptRecordsTheAnswer()
    {
        // The stored answer is 0 for No, 2 for Never and 1 for SignIn; each answer overwrites the
        // last.
        Play("Menu.No");
        Assert.Equal(0, PlayerPrefs.GetInt("signedin"));
        Assert.False(Menu.menu.signInPanel.activeSelf);
        Play("Menu.Never");
        Assert.Equal(2, PlayerPrefs.GetInt("signedin"));
        Play("Menu.SignIn");
        Assert.Equal(1, PlayerPrefs.GetInt("signedin"));
        Assert.True(Menu.menu.signedIn);
    }

    [Fact]
    public void RecordsShowPlayGamesLists()
    {
        // Records opens a panel, and either list choice closes it and writes the matching list
        // header to the console.
        Play("Menu.Records");
        Assert.True(Menu.menu.recordsPanel.activeSelf);
        Play("Menu.Achievements", "Menu.Leaderboards");
        Assert.False(Menu.menu.recordsPanel.activeSelf);
        Assert.Contains("Play Games achievements:", screen.ToString());
        Assert.Contains("Play Games leaderboards:", screen.ToString());
    }

    [Fact]
    public void MenuPanelsAndLinks()
    {
        Play("Menu.Settings");
        Assert.True(Menu.menu.settingsPanel.activeSelf);
        Play("Menu.Play", "Menu.Close");
        Assert.False(Menu.menu.modePanel.activeSelf);
        Play("Menu.MoreGames");
        Assert.Contains("open URL: market://search?q=pub:belneDex", screen.ToString());
        Play("Menu.Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RoundStartsAtHoleOneWithTheCoursePars()
    {
        SinglePlayer sp = OnePlayer(2);
        // These are course 2's pars. They sum in six groups of 2+3+3 to 48, the total shown.
        Assert.Equal("2 3 3 2 3 3 2 3 3 2 3 3 3 3 2 3 3 2", Texts(sp.parTexts));
        Assert.Equal("48", sp.parTotalText.text);
        Assert.Equal("1", sp.holeIntText.text);
        Assert.Equal("0", sp.strokeIntText.text);
        // The ball starts on hole one's start marker, which is a child of the chosen course's
        // object.
        Assert.Equal(sp.holeStarts[0].transform.position.x, sp.ball.transform.position.x);
        Assert.StartsWith("HoleStart 01", sp.holeStarts[0].name);
        Assert.True(sp.holeStarts[0].transform.parent == Menu.menu.courses[2].transform);
    }

    [Fact]
    public void AimTurnsFasterWhileHeldAndStopsOnRelease()
    {
        SinglePlayer sp = OnePlayer(0);
        // Rotate direction 1 is held for two half-second spans and then released with 0.
        Play("SinglePlayer.setRotateInt 1", "wait 0.5");
        float first = sp.ball.transform.eulerAngles.y;
        Play("wait 0.5");
        float second = sp.ball.transform.eulerAngles.y - first;
        Play("SinglePlayer.setRotateInt 0", "wait 0.5");
        // The second half second turns further than the first, so the turn rate grows while the
        // button is held. The next check shows the heading holds still after release, within three
        // decimals.
        Assert.True(first > 0 && second > first);
        Assert.Equal(first + second, sp.ball.transform.eulerAngles.y, 3);
        Assert.Equal(sp.ball.transform.eulerAngles.y, sp.ballPos.transform.eulerAngles.y);
    }

    [Fact]
    public void PowerMeterShowsThePowerAndHitsWithIt()
    {
        SinglePlayer sp = OnePlayer(0);
        // The meter runs for 2.5 s and is read while still rising. Its text shows the power cut to
        // an int, and the bar fill is power / 100, so 50 gives 0.5.
        Play("PowerBar.PowerButton", "wait 2.5");
        PowerBar meter = Find<PowerBar>();
        float power = meter.power;
        Assert.InRange(power, 45, 55);
        Assert.Equal(((int)power).ToString(), meter.powerText.text);
        Assert.Equal(power / 100, meter.powerBar.fillAmount, 4);
        Play("PowerBar.PowerButton");
        // The launch speed is power × 0.06, so power 50 gives 3 to one decimal place. The meter is
        // back at 0 once the shot is taken.
        Assert.Equal(power * 0.06f, sp.ball.GetComponent<Rigidbody>().velocity.magnitude, 1);
        Assert.Equal(0, meter.power);
    }

    [Fact]
    public void ShotIsCountedAndTheBallSlowsInBandsToRest()
    {
        SinglePlayer sp = OnePlayer(0);
        Hit(1);
        Assert.Equal("1", sp.strokeIntText.text);
        Assert.False(sp.mainPanel.activeSelf);
        Rigidbody body = sp.ball.GetComponent<Rigidbody>();
        bool middleBand = false;
        // Capped at 1000 frames so a ball that never comes to rest fails the test instead of
        // looping forever.
        for (int frame = 0; frame < 1000 && !sp.mainPanel.activeSelf; frame++)
        {
            Engine.Step();
            float speed = body.velocity.magnitude;
            // Between speeds 0.2 and 0.9, drag is 1 − speed within 0.05; for example, speed 0.6
            // gives drag near 0.4. At least one frame must show this.
            middleBand |= speed > 0.2f && speed < 0.9f && Math.Abs(body.drag - (1 - speed)) < 0.05f;
        }
        Assert.True(middleBand);
        Assert.True(sp.mainPanel.activeSelf);
        // At rest the velocity is exactly zero, the ball stays at least 1 unit inside each end of
        // the lane and it faces the same way as ballPos.
        Assert.Equal(Vector3.zero, body.velocity);
        Assert.InRange(sp.ball.transform.position.z, 1, Scene.laneLength - 1);
        Assert.Equal(sp.ballPos.transform.eulerAngles.y, sp.ball.transform.eulerAngles.y);
    }

    [Fact]
    public void HoleOutScoresAnAceAndGoesToTheNextHole()
    {
        SinglePlayer sp = OnePlayer(0);
        // A 4.9 s hit holes out in one on course 0. The ace is counted in prefs, the hole-in-one
        // achievement is full, and the five-aces one stands at 20, one fifth of 100.
        Hit(4.9f);
        Play("wait 8");
        Assert.Contains("sound: in hole", screen.ToString());
        Assert.True(sp.scorecard.activeSelf);
        Assert.Equal("1", sp.scoreTexts[0].text);
        Assert.Equal(1, PlayerPrefs.GetInt("aces"));
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements["ACHIEVEMENT_ID_HOLE_IN_ONE"]);
        Assert.Equal(20, PlayGamesPlatform.Instance.achievements["ACHIEVEMENT_ID_5_ACES"]);
        // Five seconds after the scorecard, play moves to hole 2 and the ball sits on that hole's
        // start marker.
        Play("wait 5");
        Assert.Equal("2", sp.holeIntText.text);
        Assert.Equal(sp.holeStarts[1].transform.position, sp.ball.transform.position);
    }

    [Fact]
    public void OutOfBoundsAndWaterCostAStrokeAndPutTheBallBack()
    {
        SinglePlayer sp = OnePlayer(0);
        // Turning left for 1.2 s aims off the lane, so a medium hit goes out of bounds and obText
        // fades in. Four seconds later the count is 2, the shot plus one penalty, and the ball is
        // back at the start.
        Play("SinglePlayer.setRotateInt -1", "wait 1.2", "SinglePlayer.setRotateInt 0");
        Hit(2.5f);
        Play("wait 2");
        Assert.True(sp.obText.color.a > 0);
        Play("wait 4");
        Assert.Equal("2", sp.strokeIntText.text);
        Assert.Equal(sp.holeStarts[0].transform.position, sp.ball.transform.position);
        // This aim sends the ball into water. The splash sets drag to 4.5, and afterwards the
        // count is 4: the two earlier strokes plus this shot and its penalty.
        Play("SinglePlayer.setRotateInt 1", "wait 1.2", "SinglePlayer.setRotateInt 0", "wait 0.1", "SinglePlayer.setRotateInt 1", "wait 0.4", "SinglePlayer.setRotateInt 0");
        Hit(2.5f);
        Play("wait 11");
        Assert.Contains("sound: splash", screen.ToString());
        Assert.Equal(4.5f, sp.ball.GetComponent<Rigidbody>().drag);
        Play("wait 2");
        Assert.Equal("4", sp.strokeIntText.text);
        Assert.Equal(sp.holeStarts[0].transform.position, sp.ball.transform.position);
    }

    [Fact]
    public void EightStrokesEndTheHoleAtTheCap()
    {
        SinglePlayer sp = OnePlayer(0);
        // Eight taps reach the cap. Score 8 is written, maxText shows and play goes on to hole 2.
        for (int stroke = 0; stroke < 8; stroke++)
        {
            Hit(0.25f);
            Play("wait 4");
        }
        Assert.Equal("8", sp.scoreTexts[0].text);
        Assert.True(sp.maxText.color.a > 0);
        Play("wait 5");
        Assert.Equal("2", sp.holeIntText.text);
    }

    [Fact]
    public void RoundEndReportsAndPlayAgainClearsTheCard()
    {
        SinglePlayer sp = OnePlayer(2);
        // Every hole is aced, so the leaderboard gets 18. Two ads show in the round: one on
        // reaching hole 10 and one more by the round's end.
        for (int hole = 0; hole < Scene.holes; hole++)
        {
            Hit(4.9f);
            Play("wait 12");
        }
        Assert.Equal(1, PlayerPrefs.GetInt("rounds"));
        Assert.True(sp.playAgainPanel.activeSelf);
        Assert.Equal(2, AdsShown());
        Assert.Equal(new long[] { 18 }, PlayGamesPlatform.Instance.scores["LEADERBOARD_ID_COURSE_3"]);
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements["ACHIEVEMENT_ID_FIRST_ROUND"]);
        // Play again hides the panel, returns to hole 1, zeroes the total and blanks each hole's
        // score.
        Play("SinglePlayer.PlayAgain", "wait 0.1");
        Assert.False(sp.playAgainPanel.activeSelf);
        Assert.Equal("1", sp.holeIntText.text);
        Assert.Equal("0", sp.scoreTotalText.text);
        Assert.Equal("", sp.scoreTexts[0].text);
    }

    [Fact]
    public void AnAdShowsOnReachingHoleTen()
    {
        SinglePlayer sp = OnePlayer(0);
        // The check before each of the nine aces proves no ad shows before hole 10 is reached.
        for (int hole = 0; hole < 9; hole++)
        {
            Assert.DoesNotContain("ad shown", screen.ToString());
            Hit(4.9f);
            Play("wait 12");
        }
        Assert.Equal("10", sp.holeIntText.text);
        Assert.Contains("ad shown: video", screen.ToString());
    }

    [Fact]
    public void PracticeMovesBetweenHolesAndRestartTakesTheStrokesOff()
    {
        // Practice shows its own panel. Next and Previous wrap around the course: from hole 2,
        // Previous gives 1 and then 18, and Next from 18 gives 1.
        SinglePlayer sp = OnePlayer(0, "Menu.Practice");
        Assert.True(sp.practicePanel.activeSelf);
        Play("SinglePlayer.Next", "wait 0.2");
        Assert.Equal("2", sp.holeIntText.text);
        Play("SinglePlayer.Previous", "wait 0.2", "SinglePlayer.Previous", "wait 0.2");
        Assert.Equal("18", sp.holeIntText.text);
        Play("SinglePlayer.Next", "wait 0.2");
        Assert.Equal("1", sp.holeIntText.text);
        Hit(1);
        Assert.Equal("1", sp.scoreTotalText.text);
        // Restart takes the practice strokes off the total and puts the ball back on hole one's
        // start marker.
        Play("wait 15", "SinglePlayer.Restart", "wait 0.2");
        Assert.Equal("0", sp.scoreTotalText.text);
        Assert.Equal("1", sp.holeIntText.text);
        Assert.Equal(sp.holeStarts[0].transform.position, sp.ball.transform.position);
    }

    [Fact]
    public void CamerasCycleAndTheOverviewOrbitsWithoutControls()
    {
        // The three cameras cycle 0, 1, 2, 0. Camera 2 hides the main panel and orbits, and the
        // main panel comes back on camera 0.
        SinglePlayer sp = OnePlayer(0);
        Play("SinglePlayer.ChangeCamera");
        Assert.True(sp.cameras[1].gameObject.activeSelf);
        Play("SinglePlayer.ChangeCamera");
        Assert.True(sp.cameras[2].gameObject.activeSelf);
        Assert.False(sp.mainPanel.activeSelf);
        Vector3 before = sp.cameras[2].transform.position;
        Play("wait 1");
        Assert.NotEqual(before, sp.cameras[2].transform.position);
        Play("SinglePlayer.ChangeCamera");
        Assert.True(sp.cameras[0].gameObject.activeSelf);
        Assert.True(sp.mainPanel.activeSelf);
        // CameraController has its own ChangeCamera button; from camera 0 it leaves only camera 1
        // active.
        Play("CameraController.ChangeCamera");
        Assert.Equal(new[] { false, true, false }, sp.cameras.Select(c => c.gameObject.activeSelf));
        // Confirming Home returns to the menu so a two-player game can be started in the same
        // test, and the same cycle is checked there.
        Play("SinglePlayer.Home", "SinglePlayer.Yes", "wait 0.1");
        TwoPlayer tp = TwoPlayers();
        Play("TwoPlayer.ChangeCamera", "TwoPlayer.ChangeCamera");
        Assert.True(tp.cameras[2].gameObject.activeSelf);
        Assert.False(tp.mainPanel.activeSelf);
        Play("TwoPlayer.ChangeCamera");
        Assert.True(tp.cameras[0].gameObject.activeSelf);
        Assert.True(tp.mainPanel.activeSelf);
    }

    [Fact]
    public void ScorecardTogglesAndHomeGoesBackToTheMenu()
    {
        SinglePlayer sp = OnePlayer(0);
        Play("SinglePlayer.ShowScorecard");
        Assert.True(sp.scorecard.activeSelf);
        Play("SinglePlayer.ShowScorecard", "SinglePlayer.Home");
        Assert.False(sp.scorecard.activeSelf);
        Assert.True(sp.homePanel.activeSelf);
        Play("SinglePlayer.No");
        Assert.False(sp.homePanel.activeSelf);
        Play("SinglePlayer.Home", "SinglePlayer.Yes", "wait 0.1");
        // Confirming Home removes the SinglePlayer, shows the menu camera again and reactivates
        // every course.
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<SinglePlayer>());
        Assert.True(Menu.menu.menuCam.gameObject.activeSelf);
        Assert.True(Menu.menu.courses.All(c => c.activeSelf));
    }

    [Fact]
    public void StoreLinksOpenInPlay()
    {
        // Both modes' Rate and MoreGames buttons run before the checks, so all four store links
        // are only checked as present in the output, not tied to a mode.
        TwoPlayers();
        Play("TwoPlayer.Rate", "TwoPlayer.MoreGames", "TwoPlayer.Home", "TwoPlayer.Yes", "wait 0.1");
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<TwoPlayer>());
        OnePlayer(0);
        Play("SinglePlayer.Rate", "SinglePlayer.MoreGames");
        Assert.Contains("open URL: market://details?id=com.evtavik.minigolfadventure", screen.ToString());
        Assert.Contains("open URL: market://search?q=pub:belneDex", screen.ToString());
        Assert.Contains("open URL: market://details?id=com.sampledevhouse.minigolfadventure", screen.ToString());
        Assert.Contains("open URL: market://search?q=pub:SampleDevHouse", screen.ToString());
    }

    [Fact]
    public void TwoPlayerHoleTakesTurnsScoresEachAndTheLowerScoreStarts()
    {
        // Player 0 plays a short shot and the turn passes to player 1, who aces and is marked
        // finished. Player 0 then holes out in 2. Hole 2 starts with player 1, the lower scorer,
        // and currentPlayerGo follows currentPlayer.
        TwoPlayer tp = TwoPlayers();
        Assert.Equal(0, tp.currentPlayer);
        Hit(1);
        Play("wait 14");
        Assert.Equal(1, tp.currentPlayer);
        Hit(4.9f);
        Play("wait 45");
        Assert.True(tp.players[1].GetComponent<ballAttributes>().isFinishedHole);
        Assert.Equal(0, tp.currentPlayer);
        Hit(4.9f);
        Play("wait 45");
        Assert.Equal("2", tp.scoretexts1[0].GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("1", tp.scoretexts2[0].GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("2 1", tp.totalScoreText1.text + " " + tp.totalScoreText2.text);
        Assert.Equal("2", tp.holeText.text);
        Assert.Equal(1, tp.currentPlayer);
        Assert.Equal(tp.players[1], tp.currentPlayerGo);
    }

    [Fact]
    public void TwoPlayerRoundEndsWithAdsAndPlayAgainStartsOver()
    {
        TwoPlayer tp = TwoPlayers();
        // Each of the 36 medium shots finishes a hole, as the 18 and 18 totals show. After shot
        // index 15 both have played hole 8, and after index 17 both have played hole 9.
        for (int shot = 0; shot < 2 * Scene.holes; shot++)
        {
            Hit(2.5f);
            Play("wait 30");
            if (shot == 15 || shot == 17)
            {
                // The ad comes as hole 10 starts, after both have played hole 9.
                Assert.Equal(shot == 15 ? 0 : 1, AdsShown());
            }
        }
        Assert.True(tp.playAgainPanel.activeSelf);
        Assert.Equal("18 18", tp.totalScoreText1.text + " " + tp.totalScoreText2.text);
        Assert.Equal(2, AdsShown());
        Play("TwoPlayer.PlayAgain", "wait 0.1");
        Assert.False(tp.playAgainPanel.activeSelf);
        Assert.Equal("1", tp.holeText.text);
        Assert.Equal("0 0", tp.totalScoreText1.text + " " + tp.totalScoreText2.text);
    }

    [Fact]
    public void JavaWrapperCreatesTheObjectWithTheClientOrWrapsThePointer()
    {
        // Built from a client, the wrapper records its Java class path, holds the client as its
        // only argument and gets a non-zero pointer. Built from a pointer, it keeps that value
        // unchanged.
        GoogleApiClient client = new GoogleApiClient();
        Games_BaseGamesApiMethodImpl<Result> created = new Games_BaseGamesApiMethodImpl<Result>(client);
        Assert.Equal("com/google/android/gms/games/Games$BaseGamesApiMethodImpl", created.javaClass);
        Assert.Same(client, created.arguments.Single());
        Assert.NotEqual(IntPtr.Zero, created.pointer);
        Assert.Equal(new IntPtr(42), new Games_BaseGamesApiMethodImpl<Result>(new IntPtr(42)).pointer);
    }

    [Fact]
    public void TwoPlayerTurnGoesToTheFartherBallAndAnOutOfBoundsBallReplays()
    {
        // Player 1's shorter hit leaves its ball farther away, so player 1 plays again.
        TwoPlayer tp = TwoPlayers();
        Hit(1);
        Play("wait 14");
        Hit(0.5f);
        Play("wait 14");
        Assert.True(tp.distance2 > tp.distance1);
        Assert.Equal(1, tp.currentPlayer);
        // Player 1's out-of-bounds shot keeps the turn, counts 3 (two shots plus a penalty) and
        // brings the main panel back.
        Play("TwoPlayer.setRotateInt -1", "wait 1.2", "TwoPlayer.setRotateInt 0");
        Hit(2.5f);
        Play("wait 6");
        Assert.Equal(1, tp.currentPlayer);
        Assert.Equal("3", tp.scoretexts2[0].GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(tp.mainPanel.activeSelf);
    }

    [Fact]
    public void OutOfBoundsPenaltiesReachTheStrokeCap()
    {
        SinglePlayer sp = OnePlayer(0);
        Play("SinglePlayer.setRotateInt -1", "wait 1.2", "SinglePlayer.setRotateInt 0");
        // Each of the four out-of-bounds shots adds the shot and a penalty, so 4 × 2 reaches the
        // cap of 8.
        for (int shot = 0; shot < 4; shot++)
        {
            Play("wait 2");
            Hit(2.5f);
            Play("wait 6");
        }
        Assert.Equal("8", sp.scoreTexts[0].text);
        Assert.True(sp.maxText.color.a > 0);
    }

    [Fact]
    public void PowerMeterTurnsAt100AndAt1()
    {
        OnePlayer(0);
        PowerBar meter = Find<PowerBar>();
        Play("PowerBar.PowerButton");
        // Records power over 600 stepped frames. The peak is between 100 and 100.5, and the lowest
        // value after it is between 0.5 and 1. Two frames after that low the power is rising
        // again.
        float[] powers = Enumerable.Range(0, 600).Select(frame => { Engine.Step(); return meter.power; }).ToArray();
        int top = Array.IndexOf(powers, powers.Max()), bottom = Array.IndexOf(powers, powers.Skip(top).Min());
        Assert.InRange(powers[top], 100, 100.5f);
        Assert.InRange(powers[bottom], 0.5f, 1);
        Assert.True(powers[bottom + 2] > powers[bottom]);
    }

    [Fact]
    public void DeclinedSignInLeavesThePlayerSignedOut()
    {
        // The scene is built again, and the answer is set to Canceled before any frame runs, so
        // the sign-in in this test is declined.
        Engine.Start(Scene.Build);
        PlayGamesPlatform.Instance.signInAnswer = SignInStatus.Canceled;
        Play("wait 0.1", "Menu.SignIn");
        Assert.False(Menu.menu.signedIn);
        // The -1 default comes back, so a declined sign-in stores no "signedin" answer at all.
        Assert.Equal(-1, PlayerPrefs.GetInt("signedin", -1));
        Assert.False(Menu.menu.signInPanel.activeSelf);
        // Records stays shut while signed out, and the failed sign-in is logged.
        Play("Menu.Records");
        Assert.False(Menu.menu.recordsPanel.activeSelf);
        Assert.Contains("log: Failed to authenticate", screen.ToString());
    }
}
