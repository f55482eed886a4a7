/*
 * Scores a shot ball against the targets it passes through and removes the ball five seconds after
 * it is shot. OnTriggerEnter does most of the work: a non-"Miss" trigger applies a combo
 * multiplier taken from LevelManager.instance.BonusGoals, may collect a power-up, scores the
 * target by colour, shows the points and may spawn a random power-up, while a "Miss" trigger
 * breaks the streak and costs a life. State is shared through the LevelManager and MyGameManager
 * singletons and the PlayerPrefs key "PM", which holds the current power-up multiplier.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BallController : MonoBehaviour
{
    public bool _shooted;
    bool _isCollided;
    int ComboMultiplyer=1;
    int scoreL;
    float counter = 5;

    /// <summary>
    /// Any physical collision stops the child Rotator once the ball is shot and drops "PM" back to
    /// 1, which discards a collected multiplier.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (_shooted)
        {
            transform.Find("Ball").GetComponent<Rotator>().enabled=false;
        }
        PlayerPrefs.SetInt("PM", 1);
    }
    /// <summary>
    /// After half a second, shows the perfect text unless LevelManager's _showperfect flag is set,
    /// in which case it only clears that flag.
    /// </summary>
    IEnumerator ShowPerfect()
    {
        yield return new WaitForSeconds(0.5f);
        if (!LevelManager.instance._showperfect)
        {
            var go = Instantiate(MyGameManager.instance.PerfectText);
            go.transform.parent = GameObject.Find("GamePlayMenu").transform;
            go.transform.localPosition = new Vector3(0, 0, 0);
            // Sibling index 0 makes the text the first child of the menu, so it is drawn behind
            // the menu's other children.
            go.transform.SetSiblingIndex(0);
            go.SetActive(true);
        }
        else
        {
            LevelManager.instance._showperfect = false;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // Only the first colour target or Miss sets _isCollided, so power-up triggers passed on
        // the way do not stop later scoring.
        if (!_isCollided)
        {
            if (other.tag != "Miss")
            {
                // BonusGoals is checked before the increment at the end of a colour hit. For
                // example, 3 gives a 3x combo and 10 gives 10x.
                if (LevelManager.instance.BonusGoals == 3)
                {
                    ComboMultiplyer = 3;
                    MyGameManager.instance.ComboText.text = "3x";
                    MyGameManager.instance.ComboText.transform.parent.gameObject.SetActive(true);
                    MyGameManager.instance.LoudApplause.Play();
                }
                else if (LevelManager.instance.BonusGoals % 5 == 0 && LevelManager.instance.BonusGoals > 0)
                {
                    ComboMultiplyer = (int)LevelManager.instance.BonusGoals;
                    MyGameManager.instance.ComboText.text = LevelManager.instance.BonusGoals + "x";
                    MyGameManager.instance.ComboText.transform.parent.gameObject.SetActive(true);
                    MyGameManager.instance.LoudApplause.Play();
                }
                // This else-if chain applies only the first power-up whose name appears in the
                // tag. Each pickup hides the object and resets TotalGoalsB.
                if (other.tag.Contains("2x"))
                {
                    PlayerPrefs.SetInt("PM", 2);
                    other.gameObject.SetActive(false);
                    LevelManager.instance.TotalGoalsB = 0;
                    MyGameManager.instance.PowerSound.Play();
                }
                else if (other.tag.Contains("4x"))
                {
                    PlayerPrefs.SetInt("PM", 4);
                    other.gameObject.SetActive(false);
                    LevelManager.instance.TotalGoalsB = 0;
                    MyGameManager.instance.PowerSound.Play();
                }
                else if (other.tag.Contains("6x"))
                {
                    PlayerPrefs.SetInt("PM", 6);
                    other.gameObject.SetActive(false);
                    LevelManager.instance.TotalGoalsB = 0;
                    MyGameManager.instance.PowerSound.Play();
                }
                else if (other.tag.Contains("Ball"))
                {
                    LevelManager.instance.ArcadeLives++;
                    other.gameObject.SetActive(false);
                    LevelManager.instance.TotalGoalsB = 0;
                    MyGameManager.instance.PowerSound.Play();
                }
                else if (other.tag.Contains("Time"))
                {
                    MyGameManager.instance._timer += 5;
                    other.gameObject.SetActive(false);
                    LevelManager.instance.TotalGoalsB = 0;
                    MyGameManager.instance.PowerSound.Play();
                }
                // Points are base × combo × "PM". For example, Yellow with a 3x combo and PM 2
                // gives 60 × 3 × 2 = 360.
                if (other.tag.Contains("Red"))
                {
                    scoreL = 30 * ComboMultiplyer * PlayerPrefs.GetInt("PM");
                    MyGameManager.instance.NormalApplause.Play();
                }
                if (other.tag.Contains("Yellow"))
                {
                    scoreL = 60 * ComboMultiplyer * PlayerPrefs.GetInt("PM");
                    MyGameManager.instance.LoudApplause.Play();
                }
                if (other.tag.Contains("Green"))
                {
                    scoreL = 90 * ComboMultiplyer * PlayerPrefs.GetInt("PM");
                    MyGameManager.instance.LoudApplause.Play();
                    StartCoroutine(ShowPerfect());
                }

                LevelManager.instance.cScore += scoreL;
                var go = Instantiate(MyGameManager.instance.ScorePrefab);
                go.transform.parent = MyGameManager.instance.ScoreParent.transform;
                go.transform.localPosition = new Vector3(0, 0, 0);
                go.GetComponent<Text>().text = scoreL.ToString();

                // The combo lasts for this trigger only. Later hits need BonusGoals to hit 3 or a
                // multiple of 5 again.
                ComboMultiplyer = 1;
                other.gameObject.GetComponent<Animator>().enabled = true;
                // TotalGoals has not yet counted the current hit. After a miss, PowerMiss is 2, so
                // two qualifying hits count it down and the third spawns a power-up.
                if (LevelManager.instance.TotalGoals >= 5)
                {
                    if (LevelManager.instance.PowerMiss <= 0)
                    {
                        // Every power-up in both sets is hidden first, so at most one from these
                        // sets is shown after the spawn.
                        foreach (var item in MyGameManager.instance.PowerUps)
                        {
                            item.SetActive(false);
                        }
                        foreach (var item in MyGameManager.instance.PowerUpsArcade)
                        {
                            item.SetActive(false);
                        }
                        if (PlayerPrefs.GetString("Mode") == "Challenge" || PlayerPrefs.GetString("Mode") == "TimeAttack")
                        {
                            // The integer Random.Range excludes its upper bound, so this picks
                            // index 0–3. NotMiss picks only from 0–2.
                            MyGameManager.instance.PowerUps[Random.Range(0, 4)].SetActive(true);
                        }
                        else if (PlayerPrefs.GetString("Mode") == "Arcade")
                        {
                            MyGameManager.instance.PowerUpsArcade[Random.Range(0, 4)].SetActive(true);
                        }
                        else if (PlayerPrefs.GetString("Mode") == "NotMiss")
                        {
                            MyGameManager.instance.PowerUpsArcade[Random.Range(0, 3)].SetActive(true);
                        }
                        LevelManager.instance.TotalGoalsB = 0;
                    }
                    else
                    {
                        LevelManager.instance.PowerMiss--;
                    }

                }


                // Only colour targets finish the ball's scoring, advance the goal counters and
                // reset "PM" for the next shot.
                if (other.tag.Contains("Red") || other.tag.Contains("Yellow") || other.tag.Contains("Green"))
                {
                    _isCollided = true;
                    LevelManager.instance.TotalGoals++;
                    LevelManager.instance.TotalGoalsB++;
                    LevelManager.instance.BonusGoals++;

                    PlayerPrefs.SetInt("PM", 1);
                    var go1 = Instantiate(MyGameManager.instance.ShotPos);
                    go1.transform.position = transform.position;
                    go1.transform.parent = MyGameManager.instance.Stadium.transform;
                    // The marker keeps the ball's x and z within the Stadium but is placed at a
                    // fixed local height of -5.06.
                    go1.transform.localPosition = new Vector3(go1.transform.localPosition.x, -5.06f, go1.transform.localPosition.z);
                    go1.SetActive(true);
                }
            }
            else
            {
                _isCollided = true;
                LevelManager.instance.PowerMiss = 2;
                // BonusGoals restarts at 1, not 0, so the next 3x combo comes on the third colour
                // hit after a miss.
                LevelManager.instance.BonusGoals = 1;
                LevelManager.instance.TotalMissed++;
                LevelManager.instance.ArcadeLives--;
                var go = Instantiate(MyGameManager.instance.MissedText);
                go.transform.parent = GameObject.Find("GamePlayMenu").transform;
                go.transform.localPosition = new Vector3(0, 0, 0);
                go.transform.SetSiblingIndex(0);
                go.SetActive(true);
                
            }
        }
    }
    private void Update()
    {
        if (_shooted)
        {
            // The countdown starts only once _shooted is true. The ball is destroyed five seconds
            // later, whether or not it scored.
            counter = counter- Time.deltaTime;
            if(counter<= 0)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
