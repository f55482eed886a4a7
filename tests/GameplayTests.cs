/*
 * Drives the example game through whole scenarios and checks what it shows and stores. Each test
 * starts a mode with GameScene.Play or builds a bare object, then advances simulated time with
 * GameScene.Wait. Kicks, trigger hits and button clicks go in through the SceneTest helpers.
 * Assertions read the static LevelManager and MyGameManager instances, PlayerPrefs and scene
 * objects found by name or tag. Exact waits matter because many checks land just before or after a
 * timer boundary, and the tests share static engine state, so they run one at a time.
 */
using FyberPlugin;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each thing the game does, through the example's scene and host loop.
public class GameplayTests : SceneTest
{
    [Fact]
    public void SwipeKicksTheBallAndTheNextOneComes()
    {
        GameScene.Play("Arcade");
        GameScene.Wait(0.5f);
        // Before any kick, Arcade shows a force value of "4"; after GameScene.Force(40) the same
        // label reads "15", so the label is not the raw force.
        Assert.Equal("4", Game.ForceText.text);
        var ball = Ball;
        var camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        var rest = camera.position;
        // One upward swipe counts a shot and launches the ball; its velocity must match a fixed
        // direction of length 29 within 0.01, with the spin and constant force switched on.
        Kick();
        Assert.Equal(1f, Levels.TotalShots);
        var expected = Quaternion.Euler(new Vector3(-20.22f, 5.71f, 0)) * Vector3.forward * 29;
        Assert.True(Vector3.Distance(expected, ball.GetComponent<Rigidbody>().velocity) < 0.01f);
        Assert.True(ball.GetComponent<ConstantForce>().enabled);
        Assert.True(ball.transform.Find("Ball").GetComponent<Rotator>().enabled);
        Assert.True(ball.GetComponent<BallController>()._shooted);
        // The camera has left its resting place one second after the kick, and by 2.1 s the ball
        // object has been replaced by a new one with wind reset to 0.
        GameScene.Wait(1);
        Assert.True(camera.position != rest);
        GameScene.Wait(1.1f);
        Assert.NotSame(ball, Ball);
        Assert.Equal("0", Game.WindText.text);
        Assert.False(Game.WindImageLeft.activeSelf || Game.WindImageRight.activeSelf);
        Assert.InRange(int.Parse(Game.DistanceText.text), 7, 14);
        // At this point, 2.1 s after the kick, a normal swipe is still refused; one second later
        // the camera is back at rest and the next kick succeeds.
        Assert.Equal("No kick.", GameScene.Swipe(0, 0, 30, 200));
        GameScene.Wait(1);
        Assert.True(camera.position == rest);
        GameScene.Force(40);
        Kick();
        Assert.Equal("15", Game.ForceText.text);
        // The launch speed follows the force set just before the kick: 40 in, 40 out, checked to
        // three decimals.
        Assert.Equal(40, Ball.GetComponent<Rigidbody>().velocity.magnitude, 3);
    }

    [Fact]
    public void AColouredTargetScoresOnceForTheBall()
    {
        StartChallenge();
        // The multiplier key PM starts at 1 in a fresh challenge.
        Assert.Equal(1, PlayerPrefs.GetInt("PM"));
        Kick();
        var ball = Ball;
        // A green target on the first ball scores 90, shows a popup, leaves one marker and raises
        // BonusGoals to 2.
        GameScene.Hit("Target Green");
        Assert.Equal(90, Levels.cScore);
        Assert.Equal("90", GameObject.Find("ScorePrefab(Clone)").GetComponent<Text>().text);
        Assert.True(Game.LoudApplause.isPlaying);
        Assert.Equal(new[] { 1f, 1f, 2f }, new[] { Levels.TotalGoals, Levels.TotalGoalsB, Levels.BonusGoals });
        Assert.Single(GameObject.FindGameObjectsWithTag("Marker"));
        Assert.Null(GameObject.Find("PerfectText(Clone)"));
        // A second target on the same ball adds nothing, so cScore stays at 90.
        GameScene.Hit("Target Red");
        Assert.Equal(90, Levels.cScore);
        GameScene.Wait(0.5f);
        // The PerfectText popup appears only after a short delay.
        Assert.NotNull(GameObject.Find("PerfectText(Clone)"));
        GameScene.Wait(4.5f);
        // After about five more seconds the kicked ball is destroyed, and a destroyed Unity object
        // converts to false.
        Assert.False(ball);
    }

    [Fact]
    public void ChallengeLevelCompletesAtTheTarget()
    {
        GameScene.Play("Challenge");
        GameScene.Wait(1);
        // Challenge opens with an info panel, 20 seconds and no ball until the panel is closed.
        Assert.True(Levels.ChallengeInfoPanel.activeSelf);
        Assert.Equal(new[] { "1", "50" }, new[] { Game.LevelNoText.text, Levels.TargetScoreText.text });
        Assert.Equal(20, Game._timer);
        Assert.Null(Ball);
        GameScene.Click("btnHideChallengeInfo");
        GameScene.Wait(0.2f);
        Assert.True(Game._gamplay && Game.WhistleSound.isPlaying);
        // Two red hits make 60 against a target of 50. After the 20 s timer ends, level 2 is
        // offered with a target of 100, and 60 is stored as the challenge high score.
        Shot("Target Red");
        Shot("Target Red");
        GameScene.Wait(20);
        Assert.True(Levels.ChallengeCompletePanel.activeSelf);
        Assert.False(Levels.CheckPointImage.activeSelf);
        Assert.Equal(new[] { "50", "2", "100", "2", "7" }, new[] { Levels.TargetOldScoreTextComplete.text,
            Levels.LevelNumberTextComplete.text, Levels.TargetScoreTextComplete.text, Levels.bartxt1.text, Levels.bartxt6.text });
        Assert.Equal(60, PlayerPrefs.GetInt("ChallengeHighScore"));
    }

    [Fact]
    public void ArcadeCountsBallsAndEndsWhenTheyRunOut()
    {
        GameScene.Play("Arcade");
        GameScene.Wait(0.5f);
        // In Arcade the timer label counts balls, starting at 10.
        Assert.Equal("10", Game.TimerText.text);
        Shot("Target Red");
        Shot("Target Red");
        // A new high score updates PlayerPrefs and its label at once and shows exactly one
        // NewHighScoreText popup.
        Assert.Equal(60, PlayerPrefs.GetInt("ArcadeHighScore"));
        Assert.Equal("60", Levels.HighScoreText.text);
        Assert.Single(GameObject.FindGameObjectsWithTag("Popup"), go => go.name == "NewHighScoreText(Clone)");
        Shot("Miss");
        // Goals cost no ball but a miss does: 10 becomes 9 and the fill becomes 9 / 10 = 0.9.
        Assert.Equal("9", Game.TimerText.text);
        Assert.Equal(0.9f, Game.TimerImage.fillAmount, 4);
        // With one ball left, a miss opens the extra-balls offer; accepting it sets the count to
        // 3.
        Levels.ArcadeLives = 1;
        Shot("Miss");
        Assert.True(Levels.ExtraBallsPanel.activeSelf);
        GameScene.Click("btnYesExtraBalls");
        GameScene.Wait(0.2f);
        Assert.Equal("3", Game.TimerText.text);
        // Forcing the ball count to 0 while playing ends the game within 0.1 s.
        Levels.ArcadeLives = 0;
        GameScene.Wait(0.1f);
        Assert.True(Game.GameOverPanel.activeSelf);
    }

    [Fact]
    public void TimeAttackRunsSixtySeconds()
    {
        GameScene.Play("TimeAttack");
        GameScene.Wait(0.5f);
        Shot("Target Yellow");
        Assert.Equal(60, PlayerPrefs.GetInt("TimeHighScore"));
        // Time used so far is 0.5 + 3 + 56.4 = 59.9 s, just under the 60 s limit, so no offer yet;
        // at 60.1 s the extra-time panel is up.
        GameScene.Wait(56.4f);
        Assert.False(Levels.ExtraTimePanel.activeSelf);
        GameScene.Wait(0.2f);
        Assert.True(Levels.ExtraTimePanel.activeSelf);
        GameScene.Click("btnYesExtraTime");
        // Accepting grants 10 seconds; after 10.2 s the game is over and the offer is not shown
        // again.
        GameScene.Wait(10.2f);
        Assert.True(Game.GameOverPanel.activeSelf);
        Assert.False(Levels.ExtraTimePanel.activeSelf);
    }

    [Fact]
    public void NoMissModeOffersOneBallThenEnds()
    {
        GameScene.Play("NotMiss");
        GameScene.Wait(0.5f);
        // NotMiss gives a single ball; a miss triggers its own extra-balls panel, which restores
        // one ball, and a second miss ends play.
        Assert.Equal("1", Game.TimerText.text);
        Shot("Target Red");
        Assert.Equal(30, PlayerPrefs.GetInt("MissHighScore"));
        Shot("Miss");
        Assert.True(Levels.ExtraBallsPanel2.activeSelf);
        GameScene.Click("btnYesExtraBalls2");
        GameScene.Wait(1);
        Assert.Equal("1", Game.TimerText.text);
        Shot("Miss");
        Assert.True(Game.GameOverPanel.activeSelf);
    }

    [Fact]
    public void TutorialEndsInTheMainMenu()
    {
        GameScene.Play("Tut");
        GameScene.Wait(0.5f);
        // The tutorial runs with 60 on the timer, no pause button and wind switched on.
        Assert.Equal("60", Game.TimerText.text);
        Assert.Null(GameObject.Find("btnPause"));
        Assert.True(GameObject.Find("tglWind").GetComponent<Toggle>().isOn);
        Assert.True(Game.ArrowTut.activeSelf);
        // The tutorial arrow is hidden after the first shot.
        Shot("Target Red");
        Assert.False(Game.ArrowTut.activeSelf);
        // Five red shots in all reach 330 points, which stops play and shows the description
        // panel; its OK button returns to the main menu.
        for (int i = 0; i < 4; i++)
        {
            Shot("Target Red");
        }
        Assert.Equal(330, Levels.cScore);
        Assert.True(Game.TutDescPanel.activeSelf);
        Assert.False(Game._gamplay);
        GameScene.Click("btnOKtxt1");
        Assert.True(GameScene.InMainMenu);
    }

    [Fact]
    public void ExtraTimeOfferAndItsCountdown()
    {
        StartChallenge();
        // The start took 0.6 s, so 0.6 + 19.7 = 20.3 s has used up the 20 s timer and the offer is
        // open. Two seconds into the offer its countdown reads 3.
        GameScene.Wait(19.7f);
        Assert.True(Levels.ExtraTimePanel.activeSelf);
        GameScene.Wait(2);
        Assert.Equal("3", Levels.TimerText1.text);
        GameScene.Click("btnYesExtraTime");
        // Accepting replaces the timer with 10 seconds rather than adding to the expired value.
        Assert.Equal(10, Game._timer);
        Assert.False(Levels.ExtraTimePanel.activeSelf);
        // With the target of 50 met, the extended time ends in the complete panel.
        Levels.cScore = 50;
        GameScene.Wait(10.5f);
        Assert.True(Levels.ChallengeCompletePanel.activeSelf);
        GameScene.Click("btnHideChallengeInfo");
        // On the next level the offer shows 5 as soon as it opens. It is still up after 4.5 s and
        // closed by 5.1 s, ending in the failed panel.
        GameScene.Wait(20.2f);
        Assert.True(Levels.ExtraTimePanel.activeSelf);
        Assert.Equal("5", Levels.TimerText1.text);
        GameScene.Wait(4.5f);
        Assert.True(Levels.ExtraTimePanel.activeSelf);
        GameScene.Wait(0.6f);
        Assert.False(Levels.ExtraTimePanel.activeSelf);
        Assert.True(Levels.ChallengeFailedPanel.activeSelf);
        Assert.Equal("1", Levels.LevelNumberRestartTextFail.text);
        var expired = Levels.TimerText1.text;
        GameScene.Wait(2);
        // Once the offer has expired its countdown label no longer changes.
        Assert.Equal(expired, Levels.TimerText1.text);
    }

    [Fact]
    public void StatisticsShowWhilePlaying()
    {
        GameScene.Play("Arcade");
        GameScene.Wait(0.5f);
        // Statistics start at "0"; one goal and one miss in two shots give "50%".
        Assert.Equal("0", Levels.PauseSuccess.text);
        Shot("Target Red");
        Shot("Miss");
        Assert.Equal(new[] { "30", "30", "2", "1", "1", "50%", "30", "30" }, new[] { Levels.PauseYourScore.text, Levels.PauseHighScore.text,
            Levels.PauseShotsCount.text, Levels.PauseGoalCount.text, Levels.PauseMissedCount.text, Levels.PauseSuccess.text,
            Levels.FinishYourScore.text, Levels.FinishHighScore.text });
    }

    [Fact]
    public void GameOverStopsPlay()
    {
        GameScene.Play("Arcade");
        GameScene.Wait(0.5f);
        // After game over the swipe is refused.
        GameScene.Click("GameOver");
        Assert.True(Game.GameOverPanel.activeSelf);
        Assert.Equal("No kick.", GameScene.Swipe(0, 0, 30, 200));
    }

    [Fact]
    public void AnUnlockedLevelsButtonBecomesInteractable()
    {
        // The two buttons differ only in their name and in whether that name is a set PlayerPrefs
        // key. The test expects CheckUnlockedLevel to enable only the first within 0.1 s.
        Engine.Clear();
        PlayerPrefs.SetInt("Level2", 1);
        var unlocked = new GameObject("Level2").AddComponent<Button>();
        var locked = new GameObject("Level3").AddComponent<Button>();
        unlocked.interactable = locked.interactable = false;
        unlocked.gameObject.AddComponent<CheckUnlockedLevel>();
        locked.gameObject.AddComponent<CheckUnlockedLevel>();
        GameScene.Wait(0.1f);
        Assert.True(unlocked.interactable);
        Assert.False(locked.interactable);
    }

    [Fact]
    public void ObstacleMovesBetweenItsLimits()
    {
        Engine.Clear();
        // After one second the obstacle sits at x = 2. Sampling 90 steps of 1/30 s covers three
        // more seconds, and its extremes must lie in [0.9, 1] and [2.5, 2.6].
        var obstacle = new GameObject("Obstacle").AddComponent<Horizontalmovement>().transform;
        GameScene.Wait(1);
        Assert.Equal(2, obstacle.position.x, 3);
        float left = 2, right = 2;
        for (int i = 0; i < 90; i++)
        {
            GameScene.Wait(1f / 30);
            left = System.Math.Min(left, obstacle.position.x);
            right = System.Math.Max(right, obstacle.position.x);
        }
        Assert.InRange(right, 2.5f, 2.6f);
        Assert.InRange(left, 0.9f, 1);
    }

    [Fact]
    public void BannerPresetsHoldTheirNetworkAndSize()
    {
        var rectangle = FacebookNetworkBannerSizes.RECTANGLE_HEIGHT_250;
        Assert.Equal(("FacebookAudienceNetwork", 300, 250), (rectangle.NetworkName, rectangle.BannerSize.Width, rectangle.BannerSize.Height));
        // BANNER_90 stores a width of -1 while RECTANGLE_HEIGHT_250 stores 300 by 250.
        Assert.Equal(-1, FacebookNetworkBannerSizes.BANNER_90.BannerSize.Width);
        // Reflection reads every public static field of InMobiNetworkBannerSizes, and each field's
        // name must spell out its own width and height.
        foreach (var field in typeof(InMobiNetworkBannerSizes).GetFields())
        {
            var preset = (NetworkBannerSize)field.GetValue(null);
            Assert.Equal("Inmobi", preset.NetworkName);
            Assert.Equal(field.Name, "BANNER_" + preset.BannerSize.Width + "_" + preset.BannerSize.Height);
        }
    }
}
