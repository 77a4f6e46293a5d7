/*
 * Runs a single-player round. It places the ball at each hole start, pushes it with the meter's
 * power, watches it until it settles, and keeps hole and total strokes on the scorecard. Hole
 * starts and targets are found by tag, and currentHole indexes both. NextHole is the one routine
 * that advances or wraps the hole and resets the ball and UI; InHole, MaxStrokes, Next, Previous,
 * Restart and PlayAgain all reach it through coroutines. At the end of a normal round, rounds and
 * aces are saved and, if signed in, scores and achievements are reported.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using DG.Tweening;

using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using UnityEngine.SceneManagement;
using UnityEngine.Monetization;

public class SinglePlayer : MonoBehaviour {


    /// <summary>
    /// -1 means no hole yet; NextHole increments it before use, so the first hole played is 0.
    /// </summary>
    public int currentHole = -1;

    /// <summary>
    /// Turns the meter value into force: a power of 50 gives an AddForce of 0.5 along the ball's
    /// forward axis.
    /// </summary>
    public float powerMultiplier = 0.01f;

    /// <summary>
    /// Aim direction set by setRotateInt; zero stops turning and resets the aim speed-up.
    /// </summary>
    private int rotateInt;

    /// <summary>
    /// Eighteen pars per course, one table per course, picked by SetParTexts.
    /// </summary>
    private int[] coursePar1 = new int[] { 2, 2, 2, 2, 2, 2, 3, 2, 3, 3, 3, 2, 2, 2, 2, 2, 2, 2 };
    private int[] coursePar2 = new int[] { 2, 2, 2, 2, 2, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 3 };
    private int[] coursePar3 = new int[] { 2, 3, 3, 2, 3, 3, 2, 3, 3, 2, 3, 3, 3, 3, 2, 3, 3, 2 };
    private int[] coursePar4 = new int[] { 2, 3, 3, 2, 3, 3, 3, 3, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3 };

    public int[] parInts1;

    private bool isBallMoving;
    public bool isOB;
    /// <summary>
    /// Whether timeSlowing holds the moment the ball first dropped to slow speed.
    /// </summary>
    private bool isTimeSet;

    public bool isInHole;
    public bool practiceMode;

    /// <summary>
    /// Set at the end of a normal round so NextHole skips resetting the ball; PlayAgain clears it.
    /// </summary>
    private bool gameFinished;

    private string achievementHoleInOne = "ACHIEVEMENT_ID_HOLE_IN_ONE";
    private string achievementFirstRound = "ACHIEVEMENT_ID_FIRST_ROUND";

    private string achievement5Aces = "ACHIEVEMENT_ID_5_ACES";
    private string achievement10Aces = "ACHIEVEMENT_ID_10_ACES";
    private string achievement50Aces = "ACHIEVEMENT_ID_50_ACES";

    private string achievementComplete20Rounds = "ACHIEVEMENT_ID_20_ROUNDS";
    private string achievementComplete5Rounds = "ACHIEVEMENT_ID_5_ROUNDS";

    private string leaderboardHighScoresCourse1 = "LEADERBOARD_ID_COURSE_1";
    private string leaderboardHighScoresCourse2 = "LEADERBOARD_ID_COURSE_2";
    private string leaderboardHighScoresCourse3 = "LEADERBOARD_ID_COURSE_3";
    private string leaderboardHighScoresCourse4 = "LEADERBOARD_ID_COURSE_4";
    private string leaderboardHighScoresCourse5 = "LEADERBOARD_ID_COURSE_5";
    private string leaderboardHighScoresCourse6 = "LEADERBOARD_ID_COURSE_6";

    private string leaderboardAces = "LEADERBOARD_ID_ACES";
    private string leaderboardCompleteRounds = "LEADERBOARD_ID_COMPLETE_ROUNDS";

    private string gameId = "UNITY_ADS_GAME_ID";



    private int totalScore;
    private int holeScore;
    private int aces;
    private int rounds;

    private float timeSlowing;

    private float velocityMag;

    /// <summary>
    /// Grows while an aim button is held, so holding one direction turns faster and faster.
    /// </summary>
    private float aimSpeedMultiplier;

    private Vector3 ballRotation;

    /// <summary>
    /// Position before the last shot; WaitOB puts the ball back here.
    /// </summary>
    private Vector3 lastPosition;

    public GameObject ball;
    /// <summary>
    /// Follows the ball's position each LateUpdate and holds the aim heading, which is copied back
    /// to the ball when it stops.
    /// </summary>
    public GameObject ballPos;
    public GameObject[] holeStarts;
    public GameObject[] holeTargets;

    public GameObject[] aimBalls;

    public GameObject scorecard;
    public GameObject practicePanel;
    public GameObject mainPanel;
    public GameObject homePanel;
    public GameObject playAgainPanel;

    private int parTotal;

    public Text[] parTexts;
    public Text parTotalText;

    public Text[] scoreTexts;
    public Text scoreTotalText;

    public Text obText;
    public Text aceText;
    public Text maxText;

    public Text holeIntText;
    public Text strokeIntText;

    public Text fpsText;

    public Camera[] cameras;
    public Camera menuCam;

    public AudioSource audioSource;

    public AudioClip inHoleSound;
    public AudioClip hitSound;
    public AudioClip splashSound;

    // Use this for initialization
    void Start () {

        currentHole = -1;

        // Tags give no order, so starts and targets are sorted by name to pair them by index. Both
        // sets need the same count and names that sort in play order.
        holeStarts = GameObject.FindGameObjectsWithTag("HoleStart").OrderBy(go => go.name).ToArray();
        holeTargets = GameObject.FindGameObjectsWithTag("HoleTarget").OrderBy(go => go.name).ToArray();

        holeIntText.text = (currentHole + 1).ToString();

        // The short delay lets NextHole move to hole 0 and place the ball after Start; until then
        // the hole label shows 0.
        StartCoroutine(NextHole(.02f));

        DOTween.Init();

        SetParTexts();

        cameras[0].gameObject.SetActive(true);
        cameras[1].gameObject.SetActive(false);
        cameras[2].gameObject.SetActive(false);

        // Lifetime counters kept across sessions; they feed the achievement percentages.
        aces = PlayerPrefs.GetInt("aces", 0);
        rounds = PlayerPrefs.GetInt("rounds", 0);

        ShowGUI(true);
    }

    void LateUpdate()
    {
        // The orbit camera circles the current hole's target at 25 degrees per second and keeps
        // facing its centre.
        if(cameras[2].gameObject.activeSelf)
        {
            cameras[2].transform.RotateAround(holeTargets[currentHole].GetComponent<Renderer>().bounds.center, Vector3.up, 25 * Time.deltaTime);
            cameras[2].transform.LookAt(holeTargets[currentHole].GetComponent<Renderer>().bounds.center);
        }

        ballPos.transform.position = ball.transform.position;

        if (rotateInt != 0)
        {
            if (aimSpeedMultiplier <= 3.5f)
            {

                // Starting from 0, this passes 3.5 after 88 frames and stops at 3.52; each frame
                // the turn is rotateInt times this times deltaTime times 30 degrees.
                aimSpeedMultiplier = aimSpeedMultiplier + 0.04f;

            }
            ball.transform.Rotate(0, rotateInt * aimSpeedMultiplier * Time.deltaTime * 30, 0);
            // The ball and ballPos turn together so the stored aim heading matches the ball.
            ballPos.transform.Rotate(0, rotateInt * aimSpeedMultiplier * Time.deltaTime * 30, 0);

        }
        else
        {
            aimSpeedMultiplier = 0;
        }

        // BallHit sets isBallMoving one second after a shot, so speed checks start only once the
        // ball is moving.
        if(isBallMoving)
        {
            CheckSpeed();
        }
    }

    public void setRotateInt(int rotate)
    {
        rotateInt = rotate;
    }

    /// <summary>
    /// Called by PowerBar with the meter value. Saves the heading and position for out-of-bounds
    /// recovery, restores rolling drag, pushes the ball, and lets BallHit count the stroke.
    /// </summary>
    public void hitBall(float power)
    {
        audioSource.PlayOneShot(hitSound, 1f);

        ballRotation = ball.transform.eulerAngles;
        lastPosition = ball.transform.position;
        ball.GetComponent<Rigidbody>().freezeRotation = false;
        ball.GetComponent<Rigidbody>().drag = 0.05f;
        ball.GetComponent<Rigidbody>().angularDrag = 0.25f;
        ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * power * powerMultiplier);

        StartCoroutine(BallHit(1f));
    }


    /// <summary>
    /// Settles the ball in stages by speed. Above 1 it rolls freely. Between 0.15 and 1, drag rises
    /// as it slows; speed 0.4 gives drag 0.6. At 0.15 or below a timer starts. After 2 more seconds
    /// drag becomes 1.5, and once under 0.1 the ball is stopped, its aim heading restored, the GUI
    /// shown and the moving state ended. Nothing happens while isOB is set.
    /// </summary>
    public void CheckSpeed()
    {
        velocityMag = ball.GetComponent<Rigidbody>().velocity.magnitude;

        if (velocityMag > 1 && !isOB)
        {
            // Speeding up again cancels any running slow timer.
            isTimeSet = false;
            ball.GetComponent<Rigidbody>().drag = 0.05f;
            ball.GetComponent<Rigidbody>().angularDrag = 0.25f;
            ball.GetComponent<Rigidbody>().freezeRotation = false;
        }
        else if (velocityMag > 0.15f && velocityMag <= 1 && !isOB)
        {
            ball.GetComponent<Rigidbody>().drag = 1 - velocityMag;
            ball.GetComponent<Rigidbody>().angularDrag = 1f;
            ball.GetComponent<Rigidbody>().freezeRotation = false;
        } else if(velocityMag <= 0.15f && !isTimeSet && !isOB)
        {
            timeSlowing = Time.time;
            isTimeSet = true;
        }
        else if(velocityMag <= 0.15f && isTimeSet && Time.time - timeSlowing > 2f && !isOB)
        {
            ball.GetComponent<Rigidbody>().drag = 1.5f;
            ball.GetComponent<Rigidbody>().angularDrag = 2f;

            if (velocityMag <= 0.1f)
            {
                ball.GetComponent<Rigidbody>().freezeRotation = true;
                ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
                ball.transform.eulerAngles = ballPos.transform.eulerAngles;

                if (!isInHole)
                {
                    ShowGUI(true);
                }

                isBallMoving = false;
            }

            // Runs every frame of this last stage, even before the ball has fully stopped.
            checkStrokes();
        }


        
    }

    /// <summary>
    /// Caps a hole at 8 strokes. At 8 or more, with the ball neither holed nor out, the score is
    /// written as 8, the scorecard shown, and MaxStrokes moves on. Clearing isBallMoving stops
    /// CheckSpeed from calling this again.
    /// </summary>
    public void checkStrokes()
    {

        if (holeScore >= 8 && !isInHole && !isOB)
        {
            holeScore = 8;

            if (currentHole <= holeStarts.Length - 1)
            {
                scoreTexts[currentHole].text = holeScore.ToString();

            }

            StartCoroutine(MaxStrokes(2f));

            ShowGUI(false);

            scorecard.SetActive(true);

            isBallMoving = false;
        }

    }


    public void ShowScorecard()
    {
        scorecard.SetActive(!scorecard.activeSelf);
    }

    /// <summary>
    /// The practice panel appears only in practice mode; otherwise it stays hidden whatever state
    /// is.
    /// </summary>
    public void ShowGUI(bool state)
    {
        mainPanel.SetActive(state);

        for (int a = 0; a < aimBalls.Length; a++)
        {
            aimBalls[a].SetActive(state);
        }

        if (practiceMode)
        {
            practicePanel.SetActive(state);
        }
        else
        {
            practicePanel.SetActive(false);
        }
    }

    /// <summary>
    /// Same three-way cycle as CameraController, but the orbiting hole camera hides the controls
    /// and going back to the first camera shows them again.
    /// </summary>
    public void ChangeCamera()
    {
        if (cameras[0].gameObject.activeSelf)
        {
            cameras[0].gameObject.SetActive(false);
            cameras[1].gameObject.SetActive(true);
            cameras[2].gameObject.SetActive(false);
        }
        else if (cameras[1].gameObject.activeSelf)
        {
            cameras[0].gameObject.SetActive(false);
            cameras[1].gameObject.SetActive(false);
            cameras[2].gameObject.SetActive(true);

            ShowGUI(false);

        }
        else if (cameras[2].gameObject.activeSelf)
        {
            cameras[0].gameObject.SetActive(true);
            cameras[1].gameObject.SetActive(false);
            cameras[2].gameObject.SetActive(false);

            ShowGUI(true);
        }
    }

    /// <summary>
    /// Marks the ball out and shows the fading message. After the delay it puts the ball back at
    /// lastPosition and adds a one-stroke penalty to the hole and total. isOB blocks CheckSpeed and
    /// repeat triggers for the whole wait.
    /// </summary>
    public IEnumerator WaitOB(float seconds)
    {
        isOB = true;

        obText.DOFade(1, 0.1f);
        obText.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
        obText.transform.DOScale(1.1f, 2f);
        obText.DOFade(0, 3f).SetDelay(0.1f);


        yield return new WaitForSeconds(seconds);

        ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ball.GetComponent<Rigidbody>().freezeRotation = true;

        ball.transform.position = lastPosition;

        holeScore++;
        totalScore++;
        scoreTexts[currentHole].text = holeScore.ToString();
        strokeIntText.text = holeScore.ToString();
        scoreTotalText.text = totalScore.ToString();

        isOB = false;

        // The penalty can push the hole up to the 8-stroke cap.
        checkStrokes();
        
    }

    /// <summary>
    /// Counts the stroke at once and hides the controls, but waits before turning on speed checks
    /// so the ball can first get above the stopping speeds.
    /// </summary>
    public IEnumerator BallHit(float seconds)
    {
        holeScore++;
        scoreTexts[currentHole].text = holeScore.ToString();
        strokeIntText.text = holeScore.ToString();
        totalScore++;
        scoreTotalText.text = totalScore.ToString();

        ShowGUI(false);
        yield return new WaitForSeconds(seconds);

        isBallMoving = true;

    }

    /// <summary>
    /// An ace is a hole finished in one stroke. Each ace raises the saved count and reports
    /// progress toward 5, 10 and 50 aces: at 3 aces that is 60, 30 and 6 percent.
    /// </summary>
    public IEnumerator InHole(float seconds)
    {
        

        if (holeScore == 1)
        {
            aces++;

            PlayerPrefs.SetInt("aces", aces);

            aceText.DOFade(1, 0.1f);
            aceText.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
            aceText.transform.DOScale(1.1f, 2f);
            aceText.DOFade(0, 3f).SetDelay(0.1f);

            if (Social.localUser.authenticated)
            {
                Social.ReportProgress(achievementHoleInOne, 100, (bool success) =>
                {
                    if (!success)
                    {
                        Social.ReportProgress(achievementHoleInOne, 100, (bool success1) =>
                        {

                        });
                    }
                });

                IncreaseAchievement(achievement5Aces, 20 * aces);
                IncreaseAchievement(achievement10Aces, 10 * aces);
                IncreaseAchievement(achievement50Aces, 2 * aces);
            }
        }

        audioSource.PlayOneShot(inHoleSound, 1f);

        scorecard.SetActive(true);
        
        // isInHole blocks checkStrokes and a second hole trigger, and stops CheckSpeed from
        // showing the controls again, until NextHole clears it.
        isInHole = true;

        ShowGUI(false);


        yield return new WaitForSeconds(seconds);

        StartCoroutine(NextHole(1f));

    }

    /// <summary>
    /// Shows the cap message, hides the scorecard after the delay, then moves on after two more
    /// seconds.
    /// </summary>
    public IEnumerator MaxStrokes(float seconds)
    {
        maxText.DOFade(1, 0.1f);
        maxText.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
        maxText.transform.DOScale(1f, 2f);
        maxText.DOFade(0, 3f).SetDelay(0.1f);

        

        yield return new WaitForSeconds(seconds);

        scorecard.SetActive(false);

        StartCoroutine(NextHole(2f));

    }

    /// <summary>
    /// Moves currentHole on by one. At the last hole it either ends a normal round or wraps to hole
    /// 0 in practice. Unless the round is over, it then resets the hole score and UI, puts the
    /// orbit camera 10 up and 10 back from the target, and places the ball, frozen, at the hole
    /// start with its heading.
    /// </summary>
    public IEnumerator NextHole(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        if (currentHole < holeStarts.Length - 1)
        {
            currentHole++;

            


            // Index 9 is the tenth hole, so a normal round shows an ad once when play reaches it.
            if (currentHole == 9 && !practiceMode)
            {

                ShowAd();
            }

        }
        else
        {
            

            if (!practiceMode)
            {
                GameFinished();
                ShowAd();
                gameFinished = true;
            } else
            {
                currentHole = 0;
            }
        }

        if (!gameFinished)
        {
            scorecard.SetActive(false);

            holeIntText.text = (currentHole + 1).ToString();

            holeScore = 0;
            strokeIntText.text = holeScore.ToString();

            ShowGUI(true);

            // Only the position is set here; LateUpdate orbits and aims this camera.
            cameras[2].transform.position = holeTargets[currentHole].GetComponent<Renderer>().bounds.center + new Vector3(0, 10, 10);

            ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ball.GetComponent<Rigidbody>().freezeRotation = true;

            // LateUpdate moves ballPos to the new start on the next frame.
            ballPos.transform.position = ball.transform.position;
            ball.transform.position = holeStarts[currentHole].transform.position;
            ball.transform.localRotation = holeStarts[currentHole].transform.rotation;
            ballPos.transform.localRotation = ball.transform.localRotation;

            isInHole = false;
        } 
            
    }

    /// <summary>
    /// Counts a finished round and submits scores only if Menu recorded a sign-in; it needs
    /// Menu.menu to be set.
    /// </summary>
    public void GameFinished()
    {
        rounds++;

        PlayerPrefs.SetInt("rounds", rounds);

        playAgainPanel.SetActive(true);

        if (Menu.menu.signedIn)
        {
            SubmitScores();
        }
    }

    /// <summary>
    /// A currentHole of -1 makes NextHole start again at hole 0. ShowScorecard toggles the card,
    /// hiding the one InHole left open.
    /// </summary>
    public void PlayAgain()
    {
        playAgainPanel.SetActive(false);
        gameFinished = false;
        currentHole = -1;

        ShowScorecard();
        ClearScorecard();

        StartCoroutine(NextHole(0.02f));
    }

    /// <summary>
    /// Blanks the hole scores and zeroes the total; aces and rounds are lifetime counts and are
    /// kept.
    /// </summary>
    void ClearScorecard()
    {
        for (int a = 0; a < scoreTexts.Length; a++)
        {
            scoreTexts[a].text = "";
        }

        totalScore = 0;
        scoreTotalText.text = "0";
    }

    public void SubmitScores()
    {
        submitLeaderboard(aces, leaderboardAces);
        submitLeaderboard(rounds, leaderboardCompleteRounds);

        // Each of courses 0 to 3 posts the round's total to its own leaderboard.
        if (PlayerPrefs.GetInt("course") == 0)
        {
            submitLeaderboard(totalScore, leaderboardHighScoresCourse1);
        } else if (PlayerPrefs.GetInt("course") == 1)
        {
            submitLeaderboard(totalScore, leaderboardHighScoresCourse2);
        } else if (PlayerPrefs.GetInt("course") == 2)
        {
            submitLeaderboard(totalScore, leaderboardHighScoresCourse3);
        } else if (PlayerPrefs.GetInt("course") == 3)
        {
            submitLeaderboard(totalScore, leaderboardHighScoresCourse4);
        }

        // Progress is scaled to each target: after 3 rounds, 5-round progress is 60 and 20-round
        // progress is 15.
        IncreaseAchievement(achievementFirstRound, 100);
        IncreaseAchievement(achievementComplete5Rounds, 20 * rounds);
        IncreaseAchievement(achievementComplete20Rounds, 5 * rounds);
        

    }

    /// <summary>
    /// Retries a failed report once and ignores the second result.
    /// </summary>
    public void IncreaseAchievement(string achievement, double percent)
    {
        Social.ReportProgress(achievement, percent, (bool success) =>
        {
            if (!success)
            {
                Social.ReportProgress(achievement, percent, (bool success1) =>
                {

                });
            }
        });
    }


    /// <summary>
    /// Same single retry as IncreaseAchievement.
    /// </summary>
    public void submitLeaderboard(int value, string leaderboard)
    {

        Social.ReportScore(value, leaderboard, (bool success) =>
        {
            if (!success)
            {
                Social.ReportScore(value, leaderboard, (bool success1) =>
                {
                });
            }
        });


    }

    public void ShowAd()
    {
        StartCoroutine(ShowAdWhenReady());
        
    }

    /// <summary>
    /// Checks every quarter second until the placement is ready, with no time limit, then shows it
    /// only if its content is a show-ad type.
    /// </summary>
    IEnumerator ShowAdWhenReady()
    {
        while (!Monetization.IsReady(placementId))
        {
            yield return new WaitForSeconds(0.25f);
        }

        ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;

        if (ad != null)
        {
            ad.Show();
        }
    }

    /// <summary>
    /// Placement checked and shown by ShowAdWhenReady.
    /// </summary>
    public string placementId = "video";

    public void Next()
    {
        StartCoroutine(NextHole(.1f));
    }

    /// <summary>
    /// NextHole always adds one, so this steps back two: from hole 5 it sets 3 and NextHole lands
    /// on 4. From hole 0 it sets the hole count minus 2, so NextHole lands on the last hole.
    /// </summary>
    public void Previous()
    {
        if(currentHole > 0)
        {
            currentHole = currentHole - 2;
            StartCoroutine(NextHole(0.1f));

        } else if (currentHole == 0)
        {
            currentHole = holeStarts.Length - 2;
            StartCoroutine(NextHole(0.1f));
        }
    }
    
    /// <summary>
    /// Takes this hole's strokes off the total and steps currentHole back so NextHole replays the
    /// same hole.
    /// </summary>
    public void Restart()
    {
        totalScore -= holeScore;
        holeScore = 0;
        scoreTotalText.text = totalScore.ToString();

        currentHole--;
        StartCoroutine(NextHole(.1f));

    }
   
    public void Home()
    {
        homePanel.SetActive(true);
    }

    /// <summary>
    /// Reloads scene 0, shows the menu camera and hides this controller.
    /// </summary>
    public void Yes()
    {
        SceneManager.LoadScene(0);
        menuCam.gameObject.SetActive(true);

        homePanel.SetActive(false);

        this.gameObject.SetActive(false);
    }

    public void No()
    {
        homePanel.SetActive(false);
    }

    /// <summary>
    /// Fills each par label from the table for the stored course index and adds them into the
    /// total. The tables have 18 entries, so parTexts can have at most 18 labels.
    /// </summary>
    public void SetParTexts()
    {
        parTotal = 0;

        for (int a = 0; a < parTexts.Length; a++)
        {

            // Courses outside 0 to 3 leave the par texts unchanged and the total at 0.
            if (PlayerPrefs.GetInt("course", 0) == 0)
            {
                parTexts[a].text = coursePar1[a].ToString();
                parTotal += coursePar1[a];

            } else if (PlayerPrefs.GetInt("course", 0) == 1)
            {

                parTexts[a].text = coursePar2[a].ToString();
                parTotal += coursePar2[a];
            } else if (PlayerPrefs.GetInt("course", 0) == 2)
            {
                parTexts[a].text = coursePar3[a].ToString();
                parTotal += coursePar3[a];
            } else if (PlayerPrefs.GetInt("course", 0) == 3)
            {
                parTexts[a].text = coursePar4[a].ToString();
                parTotal += coursePar4[a];
            }

        }
        parTotalText.text = parTotal.ToString();

    }

    public void MoreGames()
    {
        Application.OpenURL("market://search?q=pub:belneDex");
    }

    public void Rate()
    {
        Application.OpenURL("market://details?id=com.evtavik.minigolfadventure");
    }
}
