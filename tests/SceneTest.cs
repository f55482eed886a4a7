using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Singleton<AdsManager>.Instance.adsAvailable = true;
    }

    protected static LevelManager Levels => LevelManager.instance;

    protected static MyGameManager Game => MyGameManager.instance;

    protected static GameObject Ball => GameManager.instance.ball;

    protected static void Kick()
    {
        Assert.Equal("Kicked.", GameScene.Swipe(0, 0, 30, 200));
    }

    // A kick into the trigger tagged so, then the wait for the next ball and the camera.
    protected static void Shot(string tag)
    {
        Kick();
        GameScene.Hit(tag);
        GameScene.Wait(3);
    }

    protected static void StartChallenge()
    {
        GameScene.Play("Challenge");
        GameScene.Wait(0.1f);
        GameScene.Click("btnHideChallengeInfo");
        GameScene.Wait(0.5f);
    }
}
