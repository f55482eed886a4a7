using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene's shared objects and play state, which the other scripts read through the
/// static instance field set in Awake.
/// </summary>
public class MyGameManager : MonoBehaviour
{
    public static MyGameManager instance;
    [HideInInspector]
    public bool _gamplay;
    [HideInInspector]
    public float _timer;
    public GameObject PerfectText, MissedText, NewHighScoreText, ScorePrefab, ScoreParent, ShotPos, Stadium;
    public GameObject WindImageLeft, WindImageRight, imgTime, imgBall, TutDescPanel, ArrowTut, GameOverPanel;
    public GameObject[] PowerUps, PowerUpsArcade;
    public Text ComboText, ForceText, WindText, DistanceText, TimerText, ScoreText, LevelNoText, tutDescText;
    public Slider ForceSlider;
    public Image TimerImage;
    public AudioSource LoudApplause, NormalApplause, PowerSound, WinningSound, ClickSound, WhistleSound;

    void Awake()
    {
        instance = this;
    }

    public void GameOver()
    {
        _gamplay = false;
        GameOverPanel.SetActive(true);
    }
}
