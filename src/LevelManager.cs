/*
 * Runs the game-mode flow for one play scene. Start reads the "Mode" string from PlayerPrefs, sets
 * one mode flag and primes MyGameManager's timer, lives display and play flag; Update then drives
 * that mode every frame. Challenge mode gives 20 seconds per level against a growing target and
 * keeps a checkpoint every fifth level in PlayerPrefs. Arcade and not-miss count lives, time
 * attack counts 60 seconds, and the tutorial watches the score. When time or lives run out, a
 * continue is offered behind a 5-second countdown; the handlers either grant time or balls and
 * resume through StartGamePlay, or end the run with the fail panel or GameOver, sharing
 * _showadpanel and CloseTimer with Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the instance that woke most recently, so other scripts can reach this one.
    /// </summary>
    public static LevelManager instance;
    [HideInInspector]
    public int cLevelID = 1;
    public GameObject ChallengeInfoPanel,ChallengeCompletePanel,ChallengeFailedPanel, ExtraTimePanel, ExtraBallsPanel, ExtraBallsPanel2;
    public Text TargetScoreText,YourScoreText, HighScoreText;
    public Text TargetScoreTextComplete,TargetOldScoreTextComplete,YourScoreTextComplete, LevelNumberTextComplete;
    public GameObject CheckPointImage;
    public Text TargetScoreTextFail, YourScoreTextFail, LevelNumberTextFail,LevelNumberRestartTextFail;
    public Text TitleHighScore;
    [HideInInspector]
    public int cScore;
    public Text bartxt1, bartxt2,bartxt3, bartxt4, bartxt5, bartxt6;
	[HideInInspector]
	public bool _challenge,_arcade, _timeattack,_notmiss, _Tutorial;
	/// <summary>
	/// Starting value of MyGameManager._timer, taken at the end of Start (20 in challenge, 60 in
	/// time attack) and used as the denominator of the timer fill.
	/// </summary>
	private float timerAmount;
	/// <summary>
	/// Challenge target for cLevelID, from cLevelID * ((cLevelID + 1) / 2) * 50 with integer
	/// division.
	/// </summary>
	private int cTarget;
	[HideInInspector]
	public float ArcadeLives=10,BonusGoals=1;
	[HideInInspector]
	public bool _showadpanel;
	public Text PauseYourScore, PauseHighScore, PauseGoalCount, PauseShotsCount, PauseMissedCount,PauseSuccess;
	public Text FinishYourScore, FinishHighScore;
	[HideInInspector]
	public float TotalShots, TotalMissed, TotalGoals, SuccessRate, TotalGoalsB;
	public GameObject ResetConfirmPanel,PauseResetConfirmPanel,NoAdsPanel;
	[HideInInspector]
	public int PowerMiss;
	public Text TimerText1,TimerText2,TimerText3;
	/// <summary>
	/// Seconds left on the continue offer; reset to 5 in Start and in StartGamePlay.
	/// </summary>
	private float timerT;
	/// <summary>
	/// CloseTimer is true while a continue panel counts down; _txt1 and _txt2 mark tutorial stages.
	/// </summary>
	private bool CloseTimer,_txt1,_txt2,_txt3;
	public bool _showperfect;
	private bool _showHighscore;
    void Awake()
    {
        instance = this;
    }// Use this for initialization
    void Start()
    {

        _showHighscore = false;
		_showperfect = false;
        MyGameManager.instance._gamplay = false;
        BonusGoals = 1;
        PowerMiss =0;
        CloseTimer = false;
        timerT = 5;
        _showadpanel = true;
        // At most one branch matches. With an unknown or missing Mode no flag is set, so Start
        // leaves timeScale as it is and Update runs no mode branch.
        if (PlayerPrefs.GetString("Mode") == "Challenge")
        {
            _challenge = true;
            MyGameManager.instance.imgTime.SetActive(true);
            TitleHighScore.text = "TARGET";
        }
        else if (PlayerPrefs.GetString("Mode") == "Arcade")
        {
            _arcade = true;
            MyGameManager.instance.imgBall.SetActive(true);
        }
        else if (PlayerPrefs.GetString("Mode") == "TimeAttack")
        {
            _timeattack = true;
            MyGameManager.instance.imgTime.SetActive(true);
        }
        else if (PlayerPrefs.GetString("Mode") == "NotMiss")
        {
            _notmiss = true;
            MyGameManager.instance.imgBall.SetActive(true);
        }
        else if (PlayerPrefs.GetString("Mode") == "Tut")
        {
            _Tutorial = true;
        }

        if (_challenge)
        {
           
            // Challenge starts frozen behind a panel; btnHideChallengeInfo restores timeScale to
            // 1.
            Time.timeScale = 0;
            // GetInt returns 0 for a missing key. This class writes the checkpoint only for levels
            // divisible by 5 and resets it to 0, so a saved run resumes at such a level with its
            // saved score.
            if (PlayerPrefs.GetInt("CPLevelID") > 0)
            {
                cLevelID = PlayerPrefs.GetInt("CPLevelID");
                cScore = PlayerPrefs.GetInt("CPLevelScore");
                MyGameManager.instance._gamplay = false;
                _showadpanel = true;
                TotalGoalsB = 0;
                // With the Animator disabled, the complete panel appears without playing its
                // animation.
                ChallengeCompletePanel.GetComponent<Animator>().enabled = false;
                ChallengeCompletePanel.SetActive(true);
                YourScoreTextComplete.text = "" + cScore;
                MyGameManager.instance._timer = 20;
                LevelNumberTextComplete.text = "" + cLevelID;
                if (cLevelID % 5 == 0)
                {
                    PlayerPrefs.SetInt("CPLevelID", cLevelID);
                    PlayerPrefs.SetInt("CPLevelScore", cScore);
                    CheckPointImage.SetActive(true);
                }
                // Example: level 5 gives 5 * (6 / 2) * 50 = 750; level 4 gives 4 * (5 / 2 = 2) *
                // 50 = 400.
                cTarget = cLevelID * ((cLevelID + 1) / 2) * 50;
                TargetScoreTextComplete.text = cTarget.ToString("f0");
                bartxt1.text = cLevelID.ToString();
                bartxt2.text =( cLevelID+1).ToString();
                bartxt3.text =( cLevelID + 2).ToString();
                bartxt4.text =( cLevelID + 3).ToString();
                bartxt5.text =( cLevelID + 4).ToString();
                bartxt6.text =( cLevelID + 5).ToString();
                foreach (GameObject powerUP in MyGameManager.instance.PowerUps)
                {
                    powerUP.SetActive(false);
                }
            }
            else
            {
                // With no checkpoint, play starts fresh at level 1 with no score and shows the
                // rules panel.
                cLevelID = 1;
                cScore = 0;
                ChallengeInfoPanel.SetActive(true);

            }
            // Runs for both fresh and resumed starts, so these texts are set even while the
            // complete panel is showing.
            MyGameManager.instance.LevelNoText.text = "" + cLevelID;
            cTarget = cLevelID * ((cLevelID + 1) / 2)*50;
            TargetScoreText.text = cTarget.ToString("f0");
            YourScoreText.text = "" + cScore;
            MyGameManager.instance._timer = 20;

            // The bar shows six levels in a row from the current one; level 7 gives 7 through 12.
            bartxt1.text = cLevelID.ToString();
            bartxt2.text = (cLevelID + 1).ToString();
            bartxt3.text = (cLevelID + 2).ToString();
            bartxt4.text = (cLevelID + 3).ToString();
            bartxt5.text = (cLevelID + 4).ToString();
            bartxt6.text = (cLevelID + 5).ToString();
        }
        else if (_arcade)
        {
          
            // Arcade starts with 10 lives and a full bar, 10 / 10 = 1.
            ArcadeLives = 10;
            Time.timeScale = 1;
            MyGameManager.instance._gamplay = true;
            MyGameManager.instance.TimerText.text = ArcadeLives.ToString();
            MyGameManager.instance.TimerImage.fillAmount = ArcadeLives/10;
        }
        else if (_timeattack)
        {

            Time.timeScale = 1;
            MyGameManager.instance._gamplay = true;
            MyGameManager.instance._timer = 60;
        }
        else if (_notmiss)
        {
            // Not-miss allows one life, so the bar is full at 1 / 1 and empty at 0.
            ArcadeLives = 1;
            Time.timeScale = 1;
            MyGameManager.instance._gamplay = true;
            MyGameManager.instance.TimerText.text = ArcadeLives.ToString();
            MyGameManager.instance.TimerImage.fillAmount = ArcadeLives / 1;
        }
        else if (_Tutorial)
        {
            Time.timeScale = 1;
            MyGameManager.instance._gamplay = true;
            MyGameManager.instance.TimerText.text = "60";
        }
		// Arcade and not-miss copy whatever _timer already holds; only challenge and time attack
		// read timerAmount.
		timerAmount = MyGameManager.instance._timer;
    }

    /// <summary>
    /// Update calls this when the challenge timer reaches zero with cScore at or above cTarget.
    /// Turning play off keeps Update from calling it again next frame. It shows the old target,
    /// advances one level and allows a new offer. cScore is not reset, so the total carries into
    /// the next target: finishing level 1 (target 50) moves to level 2 with 2 * (3 / 2 = 1) * 50 =
    /// 100.
    /// </summary>
    public void ChallengeCompleteInfo()
    {
        MyGameManager.instance._gamplay = false;
        MyGameManager.instance.WinningSound.Play();
        _showadpanel = true;
        TotalGoalsB = 0;
        ChallengeCompletePanel.GetComponent<Animator>().enabled = true;
        ChallengeCompletePanel.SetActive(true);
        YourScoreTextComplete.text = "" + cScore;
        MyGameManager.instance._timer = 20;
        cTarget = cLevelID * ((cLevelID + 1) / 2) * 50;
        TargetOldScoreTextComplete.text = cTarget.ToString("f0");
        cLevelID = cLevelID + 1;
        LevelNumberTextComplete.text = "" + cLevelID;
        // Levels 5, 10, 15 and so on save level and score as the restart point and show the
        // checkpoint image; other levels hide it.
        if (cLevelID % 5 == 0)
        {
            PlayerPrefs.SetInt("CPLevelID", cLevelID);
            PlayerPrefs.SetInt("CPLevelScore", cScore);
            CheckPointImage.SetActive(true);
            // Unless ShowAds is 2, a rewarded video is tried first and an interstitial only when
            // none is ready; both callbacks do nothing.
            if (PlayerPrefs.GetInt("ShowAds") != 2 && Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO))
            {
                Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, delegate (bool result)
                {
                });
            }
            else if (PlayerPrefs.GetInt("ShowAds") != 2 && Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL))
            {
                Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.INTERSTATIAL, delegate (bool result)
                {
                });
            }

        }
        else
        {
            CheckPointImage.SetActive(false);
        }
        cTarget = cLevelID * ((cLevelID + 1) / 2) * 50;
        TargetScoreTextComplete.text = cTarget.ToString("f0");
        bartxt1.text = cLevelID.ToString();
        bartxt2.text = (cLevelID + 1).ToString();
        bartxt3.text = (cLevelID + 2).ToString();
        bartxt4.text = (cLevelID + 3).ToString();
        bartxt5.text = (cLevelID + 4).ToString();
        bartxt6.text = (cLevelID + 5).ToString();
        foreach (GameObject powerUP in MyGameManager.instance.PowerUps)
        {
            powerUP.SetActive(false);
        }
    }
    /// <summary>
    /// Ends a challenge level: stops play, shows the fail panel with the score and this level's
    /// target, and names the level a restart begins from.
    /// </summary>
    public void ChallengeFailInfo()
    {
        MyGameManager.instance._gamplay = false;
        _showadpanel = true;
        TotalGoalsB = 0;
        ChallengeFailedPanel.SetActive(true);
        YourScoreTextFail.text = "" + cScore;
        MyGameManager.instance._timer = 20;
        cTarget = cLevelID * ((cLevelID + 1) / 2) * 50;
        TargetScoreTextFail.text = cTarget.ToString("f0");
        LevelNumberTextFail.text = "" + cLevelID;
        // A saved checkpoint of 5 or more is the restart level; otherwise the restart text shows
        // 1.
        if (PlayerPrefs.GetInt("CPLevelID") >= 5)
        {
            LevelNumberRestartTextFail.text = PlayerPrefs.GetInt("CPLevelID").ToString();
        }
        else
        {
            LevelNumberRestartTextFail.text = "1";
        }
        foreach (GameObject powerUP in MyGameManager.instance.PowerUps)
        {
            powerUP.SetActive(false);
        }
    }

    /// <summary>
    /// Both the rules panel and the level-complete panel use this to begin a level: it unfreezes
    /// time, hides both panels and resumes play after StartGamePlay's short wait.
    /// </summary>
    public void btnHideChallengeInfo()
    {
        MyGameManager.instance.ClickSound.Play();
        Time.timeScale = 1;
        ChallengeInfoPanel.SetActive(false);
        ChallengeCompletePanel.SetActive(false);
        StartCoroutine(StartGamePlay());
    }

	/// <summary>
	/// Reached in challenge and time attack when time runs out. CloseTimer starts Update's 5-second
	/// countdown, and turning play off stops the mode branch from raising the offer again.
	/// </summary>
	public void ChallengeGetExtraTime()
	{
		CloseTimer = true;
		ExtraTimePanel.SetActive (true);
		MyGameManager.instance._gamplay = false;

	}
	/// <summary>
	/// Arcade counterpart for when lives run out, with the same countdown.
	/// </summary>
	public void ArcadeGetBalls()
	{
		CloseTimer = true;
		ExtraBallsPanel.SetActive (true);
		MyGameManager.instance._gamplay = false;

	}

	/// <summary>
	/// Not-miss counterpart used by Update; NotMissGetBall below does the same.
	/// </summary>
	public void NotmissGetBalls2()
	{
		CloseTimer = true;
		ExtraBallsPanel2.SetActive (true);
		MyGameManager.instance._gamplay = false;

	}
	public void NotMissGetBall()
	{
		CloseTimer = true;
		ExtraBallsPanel2.SetActive (true);
		MyGameManager.instance._gamplay = false;

	}

	/// <summary>
	/// If a rewarded video is ready, its callback resumes play with 10 seconds and no further
	/// offer; otherwise NoAdsPanel replaces the offer and the countdown stops.
	/// </summary>
	public void btnYesExtraTime()
	{
        MyGameManager.instance.ClickSound.Play();
        if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO))
        {
            Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, delegate (bool result)
			{
						
				// reward the user
						
				Time.timeScale = 1;
				CloseTimer = false;
				// Measured against timerAmount, the challenge bar refills to 10 / 20 = 0.5 and the
				// time attack bar to 10 / 60.
				MyGameManager.instance._timer = 10;
				ExtraTimePanel.SetActive (false);
				// Cleared so that the next time-out ends the run instead of offering again.
				_showadpanel = false;
				StartCoroutine (StartGamePlay ());
			});
          
                    
        }
        else
        {
			CloseTimer = false;
			ExtraTimePanel.SetActive (false);
			ExtraBallsPanel.SetActive (false);
			NoAdsPanel.SetActive (true);
          
        }
		
	}
	/// <summary>
	/// Declining ends the run: challenge shows the fail panel and other modes call GameOver. The
	/// offer is allowed again and the countdown stops.
	/// </summary>
	public void btnNoExtraTime()
	{
        MyGameManager.instance.ClickSound.Play();
        ExtraTimePanel.SetActive (false);
		MyGameManager.instance._gamplay = false;
		if(PlayerPrefs.GetString("Mode")=="Challenge")
		{
			ChallengeFailInfo ();

		}
		else
		{
			MyGameManager.instance.GameOver ();

		}
		_showadpanel = true;
		CloseTimer = false;
	}
	/// <summary>
	/// Arcade continue: the reward adds 3 lives, so 0 becomes 3 and the bar fills to 0.3.
	/// </summary>
	public void btnYesExtraBalls()
	{
        MyGameManager.instance.ClickSound.Play();
        if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO))
        {
            Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, delegate (bool result)
			{
						
				// reward the user
				CloseTimer = false;
				Time.timeScale = 1;
				ArcadeLives += 3;
				ExtraBallsPanel.SetActive (false);
				_showadpanel = false;
				StartCoroutine (StartGamePlay ());
			});
                    
        
        }
        else
        {
			CloseTimer = false;
			ExtraTimePanel.SetActive (false);
			ExtraBallsPanel.SetActive (false);
			NoAdsPanel.SetActive (true);
        }
		
	}

	/// <summary>
	/// Not-miss continue: the reward adds one life, bringing 0 back to 1.
	/// </summary>
	public void btnYesExtraBalls2()
	{
        MyGameManager.instance.ClickSound.Play();
        if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO))
        {
            Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, delegate (bool result)
			{
						
				// reward the user
				CloseTimer = false;
				Time.timeScale = 1;
				ArcadeLives ++;
				ExtraBallsPanel2.SetActive (false);
				_showadpanel = false;
				StartCoroutine (StartGamePlay ());
			});
                    
        
        }
        else
        {
			CloseTimer = false;
			ExtraTimePanel.SetActive (false);
			ExtraBallsPanel2.SetActive (false);
			NoAdsPanel.SetActive (true);
        }
		
	}

	/// <summary>
	/// Closes the no-ads notice and ends the run the same way a declined offer does, chosen by
	/// mode.
	/// </summary>
	public void btnNoAdOk()
	{
        MyGameManager.instance.ClickSound.Play();
        CloseTimer = false;
		ExtraTimePanel.SetActive (false);
		ExtraBallsPanel.SetActive (false);
		NoAdsPanel.SetActive (false);
		MyGameManager.instance._gamplay = false;
		if(PlayerPrefs.GetString("Mode")=="Challenge")
		{
			ChallengeFailInfo ();

		}
		else
		{
			MyGameManager.instance.GameOver ();

		}
		_showadpanel = true;
	}
	/// <summary>
	/// Declining extra balls always calls GameOver, since Update raises these panels only in arcade
	/// and not-miss.
	/// </summary>
	public void btnNoExtraBalls()
	{
        MyGameManager.instance.ClickSound.Play();
        CloseTimer = false;
		ExtraBallsPanel.SetActive (false);
		MyGameManager.instance._gamplay = false;
		MyGameManager.instance.GameOver ();
		_showadpanel = true;
	}

	public void btnNoExtraBalls2()
	{
		MyGameManager.instance.ClickSound.Play();
		CloseTimer = false;
		ExtraBallsPanel2.SetActive (false);
		MyGameManager.instance._gamplay = false;
		MyGameManager.instance.GameOver ();
		_showadpanel = true;
	}

	/// <summary>
	/// Turns play back on 0.1 seconds of scaled time later and plays the whistle. The wait only
	/// passes while timeScale is above zero, so callers resuming from a panel set it to 1 first.
	/// </summary>
	IEnumerator StartGamePlay()
	{
		// Runs before the wait so the offer countdown halts right away, and the next offer counts
		// a full 5 seconds.
		CloseTimer = false;
		timerT = 5;
		yield return new WaitForSeconds (0.1f);
        MyGameManager.instance._gamplay = true;
		MyGameManager.instance.WhistleSound.Play();
		
	}


	
	/// <summary>
	/// Shows both reset-confirm panels together, without the click sound the hide plays.
	/// </summary>
	public void ShowConfromReset()
	{
		ResetConfirmPanel.SetActive (true);
		PauseResetConfirmPanel.SetActive (true);
	}

	public void HideConfromReset()
	{
        MyGameManager.instance.ClickSound.Play();
        ResetConfirmPanel.SetActive (false);
		PauseResetConfirmPanel.SetActive (false);
		
	}

	/// <summary>
	/// Clears the challenge checkpoint and reloads the current scene, so Start finds CPLevelID 0
	/// and starts again at level 1 with the rules panel.
	/// </summary>
	public void ResetChallenges()
	{
        MyGameManager.instance.ClickSound.Play();
        _showadpanel = true;
        PlayerPrefs.SetInt("CPLevelID",0);
		PlayerPrefs.SetInt("CPLevelScore",0);
		Application.LoadLevel(Application.loadedLevel);
		
	}

    /// <summary>
    /// Tutorial OK button. Update sets _txt1 once the score is between 1 and 299, so the panel
    /// shown later at 301 to 499 takes the second branch and loads MainMenu. If _txt1 is still
    /// false, the press only hides the panel and resumes play.
    /// </summary>
    public void btnOKtxt1()
    {
        MyGameManager.instance.ClickSound.Play();
        StartCoroutine(StartGamePlay());
        if(!_txt1)
        {
            _txt1 = true;
            MyGameManager.instance.TutDescPanel.SetActive(false);
        }
        else
        {
            _txt2 = true;
            MyGameManager.instance.TutDescPanel.SetActive(false);
            Application.LoadLevel("MainMenu");
        }
        
        
    }

	/// <summary>
	/// Spawns the new-high-score text once per scene under GamePlayMenu at its centre; sibling
	/// index 0 puts it first among its siblings, so later siblings draw over it.
	/// </summary>
	private void ShowHighscoreText()
	{
		if(!_showHighscore)
		{
			_showperfect = true;
			GameObject obj = Instantiate (MyGameManager.instance.NewHighScoreText);
			obj.transform.parent = GameObject.Find ("GamePlayMenu").transform;
			obj.transform.localPosition = new Vector3 (0, 0, 0);
			obj.transform.SetSiblingIndex (0);
			obj.SetActive (true);
			_showHighscore = true;
		}
		
	}

	/// <summary>
	/// Each frame runs the continue countdown, hides power-ups after PowerMiss, then the active
	/// mode's branch, which runs only while play is on.
	/// </summary>
	void Update()
	{
		// timerT starts at 5 in Start and again each time play resumes, so every offer counts its
		// own 5 seconds.
		if(CloseTimer)
		{
			
			timerT -= Time.deltaTime;
			TimerText1.text = timerT.ToString("f0");
			TimerText2.text = timerT.ToString("f0");
			TimerText3.text = timerT.ToString("f0");
			// When the countdown expires, every offer panel closes and the run ends as a decline
			// would.
			if(timerT <= 0)
			{
				ExtraBallsPanel.SetActive (false);
				ExtraTimePanel.SetActive (false);
				ExtraBallsPanel2.SetActive (false);
				MyGameManager.instance._gamplay = false;
				if(PlayerPrefs.GetString("Mode")=="Challenge")
				{
					ChallengeFailInfo ();
					
				}
				else
				{
					MyGameManager.instance.GameOver ();
					
				}
				_showadpanel = true;
				CloseTimer = false;
			}
			
		}
		if(PowerMiss > 0)
		{
			
			foreach (GameObject powerUP in MyGameManager.instance.PowerUps)
			{
				powerUP.SetActive(false);
			}
			foreach (GameObject powerUP in MyGameManager.instance.PowerUpsArcade)
			{
				powerUP.SetActive(false);
			}
		}
		// Challenge counts the shared timer down to zero, then completes the level, offers extra
		// time once, or fails it.
		if(_challenge && MyGameManager.instance._gamplay)
		{
			if (MyGameManager.instance._timer > 0) {

				MyGameManager.instance._timer -= Time.deltaTime;
				MyGameManager.instance.TimerText.text = MyGameManager.instance._timer.ToString ("f0");
				// Example: 15 seconds left of 20 gives a fill of 0.75.
				MyGameManager.instance.TimerImage.fillAmount = MyGameManager.instance._timer / timerAmount;
				MyGameManager.instance.ScoreText.text = cScore.ToString ();
			} else if (MyGameManager.instance._timer <= 0) {
				if (cScore >= cTarget) {
				
					ChallengeCompleteInfo ();

				} else {
					MyGameManager.instance.TimerText.text = "0";
					if (_showadpanel) {
						ChallengeGetExtraTime ();
					} else {
						ChallengeFailInfo ();
					}
				}
			}
			// The challenge best is saved, but HighScoreText shows the level target, matching the
			// TARGET title set in Start.
			if (cScore > PlayerPrefs.GetInt ("ChallengeHighScore")) {
				PlayerPrefs.SetInt ("ChallengeHighScore", cScore);
			}
			HighScoreText.text = "" + cTarget;
			PauseYourScore.text = cScore + "";
			PauseHighScore.text = "" + PlayerPrefs.GetInt ("ChallengeHighScore");
			PauseShotsCount.text = "" + TotalShots;
			PauseGoalCount.text = "" + TotalGoals;
			PauseMissedCount.text = "" + TotalMissed;
			FinishYourScore.text = cScore + "";
			FinishHighScore.text = "" + PlayerPrefs.GetInt ("ChallengeHighScore");
			// Example: 3 goals from 4 shots gives 75 and shows "75%"; with no shots the text shows
			// 0.
			SuccessRate = TotalGoals / TotalShots * 100;
			if (TotalShots > 0) {
				PauseSuccess.text = SuccessRate.ToString ("f0") + "%";
			} else {
				PauseSuccess.text = "0";
			}
		}
		else if(_arcade && MyGameManager.instance._gamplay)
		{
			// Arcade refreshes the lives bar; once lives reach zero it offers extra balls once and
			// otherwise calls GameOver.
			MyGameManager.instance.TimerText.text = ArcadeLives.ToString();
			MyGameManager.instance.TimerImage.fillAmount =( ArcadeLives)/10;
			MyGameManager.instance.ScoreText.text = cScore.ToString();
		
			if (ArcadeLives <= 0)
			{
				if(_showadpanel)
				{
					ArcadeGetBalls ();
				}
				else
				{
					MyGameManager.instance.GameOver ();
				}
			}
			// A new best is saved at once and triggers the banner, which shows once per scene.
			if (cScore > PlayerPrefs.GetInt ("ArcadeHighScore"))
			{
				PlayerPrefs.SetInt ("ArcadeHighScore", cScore);
				ShowHighscoreText ();
			}
			HighScoreText.text ="" + PlayerPrefs.GetInt ("ArcadeHighScore");
			PauseYourScore.text = cScore + "";
			PauseHighScore.text = "" + PlayerPrefs.GetInt ("ArcadeHighScore");
			PauseShotsCount.text = "" + TotalShots;
			PauseGoalCount.text = "" + TotalGoals;
			PauseMissedCount.text = "" + TotalMissed;
			FinishYourScore.text = cScore + "";
			FinishHighScore.text = "" + PlayerPrefs.GetInt ("ArcadeHighScore");
			SuccessRate = TotalGoals / TotalShots * 100;
			if (TotalShots > 0) {
				PauseSuccess.text = SuccessRate.ToString ("f0") + "%";
			} else {
				PauseSuccess.text = "0";
			}

		}
		else if (_timeattack && MyGameManager.instance._gamplay)
		{
			// Time attack has no target, so running out of time always leads to the extra-time
			// offer or GameOver.
			if (MyGameManager.instance._timer > 0)
			{
				MyGameManager.instance._timer -= Time.deltaTime;
				MyGameManager.instance.TimerText.text = MyGameManager.instance._timer.ToString("f0");
				MyGameManager.instance.TimerImage.fillAmount = MyGameManager.instance._timer / timerAmount;
				MyGameManager.instance.ScoreText.text = cScore.ToString();
			}
			else if (MyGameManager.instance._timer <= 0)
			{

				MyGameManager.instance.TimerText.text = "0";
				if(_showadpanel)
				{
					ChallengeGetExtraTime ();
				}
				else
				{
					MyGameManager.instance.GameOver ();
				}
			}
			if (cScore > PlayerPrefs.GetInt ("TimeHighScore"))
			{
				PlayerPrefs.SetInt ("TimeHighScore", cScore);
				ShowHighscoreText ();
			}
			HighScoreText.text ="" + PlayerPrefs.GetInt ("TimeHighScore");
			PauseYourScore.text = cScore + "";
			PauseHighScore.text = "" + PlayerPrefs.GetInt ("TimeHighScore");
			PauseShotsCount.text = "" + TotalShots;
			PauseGoalCount.text = "" + TotalGoals;
			PauseMissedCount.text = "" + TotalMissed;
			FinishYourScore.text = cScore + "";
			FinishHighScore.text = "" + PlayerPrefs.GetInt ("TimeHighScore");
			SuccessRate = TotalGoals / TotalShots * 100;
			if (TotalShots > 0) {
				PauseSuccess.text = SuccessRate.ToString ("f0") + "%";
			} else {
				PauseSuccess.text = "0";
			}
			
		}
		else if(_notmiss && MyGameManager.instance._gamplay)
		{
			// Not-miss has one life; losing it offers an extra ball once and otherwise calls
			// GameOver.
			MyGameManager.instance.TimerText.text = ArcadeLives.ToString();
			MyGameManager.instance.TimerImage.fillAmount =( ArcadeLives)/1;
			MyGameManager.instance.ScoreText.text = cScore.ToString();
			
			if (ArcadeLives <= 0)
			{
				if(_showadpanel)
				{
					NotmissGetBalls2 ();
				}
				else
				{
					MyGameManager.instance.GameOver ();
				}
			}
			if (cScore > PlayerPrefs.GetInt ("MissHighScore"))
			{
				PlayerPrefs.SetInt ("MissHighScore", cScore);
				ShowHighscoreText();
			}
			HighScoreText.text ="" + PlayerPrefs.GetInt ("MissHighScore");
			PauseYourScore.text = cScore + "";
			PauseHighScore.text = "" + PlayerPrefs.GetInt ("MissHighScore");
			PauseShotsCount.text = "" + TotalShots;
			PauseGoalCount.text = "" + TotalGoals;
			PauseMissedCount.text = "" + TotalMissed;
			FinishYourScore.text = cScore + "";
			FinishHighScore.text = "" + PlayerPrefs.GetInt ("MissHighScore");
			SuccessRate = TotalGoals / TotalShots * 100;
			if (TotalShots > 0) {
				PauseSuccess.text = SuccessRate.ToString ("f0") + "%";
			} else {
				PauseSuccess.text = "0";
			}
		}
		else if(_Tutorial && MyGameManager.instance._gamplay)
		{
			// No tutorial timer runs and the text stays at 60. GameObject.Find returns only active
			// objects, so once the pause button is hidden the check skips it.
			MyGameManager.instance.TimerText.text = "60";
			MyGameManager.instance.ScoreText.text = cScore.ToString();
			
			if(GameObject.Find("btnPause"))
			{
				GameObject.Find ("btnPause").SetActive (false);
			}
				
			HighScoreText.text = "0";
			GameManager.instance._allowrotation = true;
			GameObject.Find("tglWind").GetComponent<Toggle>().isOn = true;
			// Scores from 1 to 299 hide the arrow and mark the first stage, and zero or less shows
			// the arrow; exactly 300 matches neither range.
			if(cScore > 0  && cScore < 300)
			{
				MyGameManager.instance.ArrowTut.SetActive(false);
				if(!_txt1)
				{
					_txt1 = true;
				}
				
			}
			else if(cScore <= 0)
			{
				MyGameManager.instance.ArrowTut.SetActive(true);
			}
			
			
			// A score from 301 to 499 stops play and shows the closing message while _txt2 is
			// unset; btnOKtxt1 sets _txt2 when it is pressed.
			if(cScore > 300 && cScore < 500)
			{
				if(!_txt2)
				{
					MyGameManager.instance.TutDescPanel.SetActive(true);
					MyGameManager.instance.tutDescText.text = "You are getting good at this. \n Lets see how you do in actual field. Try out different modes to test your skills.";
					MyGameManager.instance._gamplay = false;
				}
			}
			
			
		}
	}
	
}
