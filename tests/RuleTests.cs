/*
 * Checks the scoring, swipe, power-up, checkpoint and offer rules that the gameplay scenarios
 * depend on. Each test starts a mode through the SceneTest helpers, sets static counters or
 * PlayerPrefs directly to reach a case quickly, then asserts the resulting values and panels.
 */
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : SceneTest
{
    [Fact]
    public void SwipesSidewaysShortOrDownwardDoNotKick()
    {
        GameScene.Play("Arcade");
        GameScene.Wait(0.5f);
        // Mostly sideways, very short and downward swipes are all refused and count no shot.
        Assert.Equal("No kick.", GameScene.Swipe(0, 0, 200, 30));
        Assert.Equal("No kick.", GameScene.Swipe(0, 0, 5, 10));
        Assert.Equal("No kick.", GameScene.Swipe(0, 200, 0, 0));
        Assert.Equal(0f, Levels.TotalShots);
    }

    [Fact]
    public void CombosAndPowerUpsMultiplyTheScore()
    {
        StartChallenge();
        // Forcing BonusGoals shows the combo: yellow at 3x lifts the score to 180, and red at 10x
        // adds 300 to reach 480.
        Levels.BonusGoals = 3;
        Shot("Target Yellow");
        Assert.Equal(180, Levels.cScore);
        Assert.Equal("3x", Game.ComboText.text);
        Assert.True(Game.ComboText.transform.parent.gameObject.activeSelf);
        Levels.BonusGoals = 10;
        Shot("Target Red");
        Assert.Equal(480, Levels.cScore);
        Assert.Equal("10x", Game.ComboText.text);
        // Power-ups 0 and 3 are enabled by hand. Hitting "2x" sets PM to 2 and hides it, "Time"
        // adds 5 seconds, and the next red then adds 60 before PM returns to 1.
        Game.PowerUps[0].SetActive(true);
        Game.PowerUps[3].SetActive(true);
        Kick();
        GameScene.Hit("2x");
        Assert.Equal(2, PlayerPrefs.GetInt("PM"));
        Assert.False(Game.PowerUps[0].activeSelf);
        float timer = Game._timer;
        GameScene.Hit("Time");
        Assert.Equal(timer + 5, Game._timer);
        GameScene.Hit("Target Red");
        Assert.Equal(540, Levels.cScore);
        Assert.Equal(1, PlayerPrefs.GetInt("PM"));
    }

    [Fact]
    public void AfterFiveGoalsPowerUpsWindAndTheStadiumMove()
    {
        GameScene.Play("Arcade");
        GameScene.Wait(0.5f);
        // Pre-setting five goals makes the next goal switch wind on, move the stadium along z and
        // clear PowerMiss and the arcade power-ups.
        Levels.TotalGoals = 5;
        Levels.PowerMiss = 1;
        Shot("Target Red");
        Assert.Equal(0, Levels.PowerMiss);
        Assert.DoesNotContain(Game.PowerUpsArcade, go => go.activeSelf);
        Assert.True(GameObject.Find("tglWind").GetComponent<UnityEngine.UI.Toggle>().isOn);
        Assert.InRange(Game.Stadium.transform.position.z, -20.56f, -13);
        // The wind label shows the absolute x force, and the arrow that matches its sign is the
        // only one shown.
        var wind = Ball.GetComponent<ConstantForce>().force.x;
        Assert.Equal(System.Math.Abs(wind).ToString(), Game.WindText.text);
        Assert.Equal(wind < 0, Game.WindImageLeft.activeSelf);
        Assert.Equal(wind > 0, Game.WindImageRight.activeSelf);
        // One more goal turns on exactly one arcade power-up. Hitting power-up 3 with the ball
        // raises the ball count from 10 to 11.
        Shot("Target Red");
        Assert.Single(Game.PowerUpsArcade, go => go.activeSelf);
        Game.PowerUpsArcade[3].SetActive(true);
        Kick();
        GameScene.Hit("Ball");
        Assert.Equal(11, Levels.ArcadeLives);
    }

    [Fact]
    public void AMissCountsOnceAndResetsTheCombo()
    {
        GameScene.Play("Arcade");
        GameScene.Wait(0.5f);
        Levels.BonusGoals = 4;
        Kick();
        // A miss followed by a target on the same ball scores nothing. It sets PowerMiss to 2,
        // resets the combo to 1 and costs one ball.
        GameScene.Hit("Miss");
        GameScene.Hit("Target Red");
        Assert.Equal(0, Levels.cScore);
        Assert.Equal(new[] { 2f, 1f, 1f, 9f }, new[] { Levels.PowerMiss, Levels.BonusGoals, Levels.TotalMissed, Levels.ArcadeLives });
        Assert.NotNull(GameObject.Find("MissedText(Clone)"));
    }

    [Fact]
    public void ABumpDropsTheMultiplierAndStopsTheSpin()
    {
        GameScene.Play("Arcade");
        GameScene.Wait(0.5f);
        Kick();
        // A bump while the ball flies resets PM from 4 to 1 and stops the ball's spin.
        PlayerPrefs.SetInt("PM", 4);
        GameScene.Bump();
        Assert.Equal(1, PlayerPrefs.GetInt("PM"));
        Assert.False(Ball.transform.Find("Ball").GetComponent<Rotator>().enabled);
    }

    [Fact]
    public void ACheckpointIsSavedResumedAndReset()
    {
        StartChallenge();
        // Finishing level 4 with 700 points stores a checkpoint for level 5 with that score.
        Levels.cLevelID = 4;
        Levels.cScore = 700;
        GameScene.Wait(20);
        Assert.Equal((5, 700), (PlayerPrefs.GetInt("CPLevelID"), PlayerPrefs.GetInt("CPLevelScore")));
        Assert.True(Levels.CheckPointImage.activeSelf);
        // Replaying Challenge resumes at the checkpoint with the complete panel already open, its
        // Animator off, and a target of 750.
        GameScene.Play("Challenge");
        GameScene.Wait(0.1f);
        Assert.Equal((5, 700), (Levels.cLevelID, Levels.cScore));
        Assert.True(Levels.ChallengeCompletePanel.activeSelf && Levels.CheckPointImage.activeSelf);
        Assert.False(Levels.ChallengeCompletePanel.GetComponent<Animator>().enabled);
        Assert.Equal("750", Levels.TargetScoreText.text);
        GameScene.Click("btnHideChallengeInfo");
        GameScene.Wait(0.5f);
        Assert.True(GameObject.Find("tglWind").GetComponent<UnityEngine.UI.Toggle>().isOn);
        Levels.cScore = 0;
        GameScene.Wait(20);
        GameScene.Click("btnNoExtraTime");
        Assert.True(Levels.ChallengeFailedPanel.activeSelf);
        Assert.Equal("5", Levels.LevelNumberRestartTextFail.text);
        // Both reset confirm panels open and close together. ResetChallenges clears CPLevelID and
        // restarts at level 1.
        GameScene.Click("ShowConfromReset");
        Assert.True(Levels.ResetConfirmPanel.activeSelf && Levels.PauseResetConfirmPanel.activeSelf);
        GameScene.Click("HideConfromReset");
        Assert.False(Levels.ResetConfirmPanel.activeSelf || Levels.PauseResetConfirmPanel.activeSelf);
        GameScene.Click("ResetChallenges");
        Assert.Equal(0, PlayerPrefs.GetInt("CPLevelID"));
        GameScene.Wait(0.1f);
        Assert.Equal(1, Levels.cLevelID);
        Assert.True(Levels.ChallengeInfoPanel.activeSelf);
    }

    [Fact]
    public void OffersWithoutAnAdOrDeclinedEndPlay()
    {
        // With no ad available, accepting extra time shows the no-ads panel instead and then fails
        // the level. The base constructor turns ads back on for the next test.
        Singleton<AdsManager>.Instance.adsAvailable = false;
        StartChallenge();
        GameScene.Wait(20);
        GameScene.Click("btnYesExtraTime");
        Assert.True(Levels.NoAdsPanel.activeSelf);
        Assert.False(Levels.ExtraTimePanel.activeSelf);
        GameScene.Click("btnNoAdOk");
        Assert.True(Levels.ChallengeFailedPanel.activeSelf);
        GameScene.Play("Arcade");
        GameScene.Wait(0.1f);
        // Running out of balls opens the extra-balls offer, and declining it ends the game.
        Levels.ArcadeLives = 0;
        GameScene.Wait(0.1f);
        Assert.True(Levels.ExtraBallsPanel.activeSelf);
        GameScene.Click("btnNoExtraBalls");
        Assert.True(Game.GameOverPanel.activeSelf);
    }
}
