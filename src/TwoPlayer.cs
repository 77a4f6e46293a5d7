/*
 * Runs a two-player golf round over a sequence of holes. Start sorts the tagged hole objects by
 * name and starts NextHole, which resets both balls at the tee. hitBall applies force, and after a
 * delay LateUpdate calls CheckSpeed each frame until the ball rests; that leads to checkStrokes
 * and CheckTurn, which choose who plays next. Once both balls finish a hole, NextHole advances,
 * and past the last hole the play-again panel appears. Scores live on each ball's ballAttributes
 * component, and currentHole, currentPlayer and currentPlayerGo must stay in step because most
 * methods index by them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.Monetization;


public class TwoPlayer : MonoBehaviour
{
    /// <summary>
    /// Set by BallHit after its delay, and cleared when the ball comes to rest or after an
    /// out-of-bounds reset. While it is true, LateUpdate runs CheckSpeed every frame.
    /// </summary>
    public bool isBallMoving;
    /// <summary>
    /// True while timeSlowing holds the start of the current slow spell. hitBall clears it, and so
    /// does any speed above 1.
    /// </summary>
    public bool isTimeSet;
    bool isOB, isInHole, isScored, bothFinished, gameFinished;
    /// <summary>
    /// Time.time at which the ball first dropped to 0.15 or below. The ball may only be stopped
    /// more than 2 seconds after this.
    /// </summary>
    float timeSlowing;
    public float velocityMag;
    /// <summary>
    /// Scales the power passed to hitBall into force, so a power of 500 gives a force of 5 along
    /// the ball's forward axis.
    /// </summary>
    public float powerMultiplier = 0.01f;
    /// <summary>
    /// Turn-speed ramp for aiming. It grows by 0.04 per frame while held, stops once it passes 3.5
    /// at about 3.52, and resets to 0 on release.
    /// </summary>
    float aimSpeedMultiplier;
    float currentTime;
    public float distance1, distance2;
    /// <summary>
    /// -1 means no hole has been played yet. NextHole increments it before any array is indexed, so
    /// it becomes 0 for the first hole.
    /// </summary>
    public int currentHole = -1;
    public int currentPlayer;
    int parTotal;
    /// <summary>
    /// Player who tees off the next hole. A tied hole keeps the previous value, and it starts at 0.
    /// </summary>
    int startingPlayer;
    /// <summary>
    /// Aim direction set by setRotateInt. Its sign picks the turn direction, and 0 stops turning
    /// and resets the ramp.
    /// </summary>
    int rotateInt;
    int[] totalScore;
    int[] holeScore;

    /// <summary>
    /// Par per hole for each of four courses, with 18 entries each. SetParTexts picks one by the
    /// "course" preference, and this first course sums to 40.
    /// </summary>
    int[] coursePar1 = { 2, 2, 2, 2, 2, 2, 3, 2, 3, 3, 3, 2, 2, 2, 2, 2, 2, 2 };
    int[] coursePar2 = { 2, 2, 2, 2, 2, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 3 };
    int[] coursePar3 = { 2, 3, 3, 2, 3, 3, 2, 3, 3, 2, 3, 3, 3, 3, 2, 3, 3, 2 };
    int[] coursePar4 = { 2, 3, 3, 2, 3, 3, 3, 3, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3 };

    public GameObject[] aimBalls;
    /// <summary>
    /// These three arrays are refilled in Start, so any values set in the inspector are replaced.
    /// </summary>
    public GameObject[] holeStarts;
    public GameObject[] holeTargets;
    public GameObject[] holes;
    public GameObject[] scoretexts1;
    public GameObject[] scoretexts2;
    public GameObject ballPos, arrowPanel, mainPanel, playAgainPanel, homePanel, scorecard;

    public GameObject[] players;
    public GameObject currentPlayerGo;

    /// <summary>
    /// Ball position just before the latest shot. WaitOB returns the ball here after it goes out of
    /// bounds.
    /// </summary>
    Vector3 lastPos, player1Rotation, player2Rotation;

    public Vector3 ballRotation;

    public Canvas canvasMenu, canvasGame;
    public Image powerBar;
    public Camera[] cameras;
    public Camera menuCam;

    public AudioClip hitSound, inHoleSound, splashSound;
    public AudioSource audioSource;

    public Text obText, aceText, maxText, scoreText, holeText, totalScoreText1, totalScoreText2, parTotalText;
    public Text[] parTexts;

    string gameId = "YOUR_GAME_ID";
    public string placementId = "video";
    



    // Use this for initialization
    void Start ()
    {
        currentHole = -1;

        DOTween.Init();
        cameras[0].gameObject.SetActive(true);
        cameras[1].gameObject.SetActive(false);
        cameras[2].gameObject.SetActive(false);
        SetParTexts();

        // Sorting by name makes index i of starts, targets and holes refer to the same hole. The
        // names must therefore sort in play order: a string sort puts "10" before "2".
        holeStarts = GameObject.FindGameObjectsWithTag("HoleStart").OrderBy(go => go.name).ToArray();
        holeTargets = GameObject.FindGameObjectsWithTag("HoleTarget").OrderBy(go => go.name).ToArray();
        holes = GameObject.FindGameObjectsWithTag("Hole").OrderBy(go => go.name).ToArray();
        // After 0.02 s, NextHole moves currentHole from -1 to 0 and places both balls on the first
        // tee.
        StartCoroutine(NextHole(0.02f));
    }
	
	
	void LateUpdate ()
    {
        // The orbit camera circles the current target's bounds centre at 25 degrees per second and
        // keeps looking at it.
        if (cameras[2].gameObject.activeSelf)
        {
            cameras[2].transform.RotateAround(holeTargets[currentHole].GetComponent<Renderer>().bounds.center, Vector3.up, 25 * Time.deltaTime);
            cameras[2].transform.LookAt(holeTargets[currentHole].GetComponent<Renderer>().bounds.center);
        }
        if (isBallMoving)
        {
            CheckSpeed();
        }

        // ballPos follows the active ball every frame, so the aim rotation applied below stays
        // centred on it.
        ballPos.transform.position = currentPlayerGo.transform.position;
        if (rotateInt != 0)
        {
            if (aimSpeedMultiplier <= 3.5f)
            {
                aimSpeedMultiplier += 0.04f;
            }
            // Turn rate in degrees per second is rotateInt × multiplier × 30. At the capped ramp
            // of about 3.52, that is roughly 106 degrees per second.
            currentPlayerGo.transform.Rotate(0, rotateInt * aimSpeedMultiplier * Time.deltaTime * 30, 0);
            ballPos.transform.Rotate(0, rotateInt * aimSpeedMultiplier * Time.deltaTime * 30, 0);
        }
        else
        {
            aimSpeedMultiplier = 0;
        }
      
    }

    public void CheckSpeed()
    {
        // Braking works in stages. Above speed 1, drag is low. Between 0.15 and 1, drag rises as
        // speed falls. At 0.15 or below, a timer starts, and after 2 s heavier drag applies until
        // the ball drops to 0.1 and is stopped.
        velocityMag = currentPlayerGo.GetComponent<Rigidbody>().velocity.magnitude;

        if (velocityMag > 1)
        {
            isTimeSet = false;
            currentPlayerGo.GetComponent<Rigidbody>().drag = 0.05f;
            currentPlayerGo.GetComponent<Rigidbody>().angularDrag = 0.25f;
            currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = false;
        }
        else if (velocityMag > 0.15f && velocityMag <= 1)
        {
            // Drag is 1.55 minus speed, so a speed of 0.5 gives 1.05 and a speed near 0.15 gives
            // about 1.4. This leads smoothly into the 1.5 used at the final stage.
            currentPlayerGo.GetComponent<Rigidbody>().drag = 1.55f - velocityMag;
            currentPlayerGo.GetComponent<Rigidbody>().angularDrag = 1f;
            currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = false;

        }
        else if (velocityMag <= 0.15f && !isTimeSet)
        {
            timeSlowing = Time.time;
            isTimeSet = true;
        }
        else if (velocityMag <= 0.15f && isTimeSet && Time.time - timeSlowing > 2 && !currentPlayerGo.GetComponent<ballAttributes>().isOB)
        {
            currentPlayerGo.GetComponent<Rigidbody>().drag = 1.5f;
            currentPlayerGo.GetComponent<Rigidbody>().angularDrag = 2f;
            if (velocityMag <= 0.1f)
            {
                currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = true;
                currentPlayerGo.GetComponent<Rigidbody>().velocity = Vector3.zero;
                // The ball takes the aim marker's facing, so its next shot starts from the current
                // aim.
                currentPlayerGo.transform.eulerAngles = ballPos.transform.eulerAngles;
                // checkStrokes must run before isBallMoving is cleared; it applies the stroke cap
                // and then chooses the next player.
                checkStrokes();
                isBallMoving = false;
            }
        }

    }

    /// <summary>
    /// Writes into index currentHole, so it must not run while currentHole is -1 or past the last
    /// score text.
    /// </summary>
    public void updateScore()
    {
        scoreText.text = currentPlayerGo.GetComponent<ballAttributes>().holeScore.ToString();
        scoretexts1[currentHole].GetComponent<Text>().text = players[0].GetComponent<ballAttributes>().holeScore.ToString();
        scoretexts2[currentHole].GetComponent<Text>().text = players[1].GetComponent<ballAttributes>().holeScore.ToString();
        totalScoreText1.text = players[0].GetComponent<ballAttributes>().totalScore.ToString();
        totalScoreText2.text = players[1].GetComponent<ballAttributes>().totalScore.ToString();
        holeText.text = (currentHole + 1).ToString();
    }

    public void checkStrokes()
    {
        // A ball still out of the hole after 8 strokes is capped at 8 and counts as finished.
        if (currentPlayerGo.GetComponent<ballAttributes>().holeScore >= 8 && !currentPlayerGo.GetComponent<ballAttributes>().isInHole)
        {
            currentPlayerGo.GetComponent<ballAttributes>().holeScore = 8;
            if (currentHole <= holeStarts.Length - 1)
            {
                updateScore();
            }
            // StartCoroutine runs MaxStrokes up to its first yield at once. So isFinishedHole is
            // already true when CheckTurn runs on the next line.
            StartCoroutine(MaxStrokes(1f));
            ShowGUI(false);
        }
        CheckTurn();
    }

    void CheckTurn()
    {
        // Distances from each ball to the current hole, used at the end to let the farther ball
        // play first.
        distance1 = Vector3.Distance(players[0].transform.position, holes[currentHole].transform.position);
        distance2 = Vector3.Distance(players[1].transform.position, holes[currentHole].transform.position);


        // With both balls done, the scorecard opens and the lower hole score tees off next. For
        // example, 3 against 4 makes player 0 start.
        if (players[0].GetComponent<ballAttributes>().isFinishedHole && players[1].GetComponent<ballAttributes>().isFinishedHole)
        {
            ShowScorecard();
            ShowGUI(false);
            if (players[0].GetComponent<ballAttributes>().holeScore < players[1].GetComponent<ballAttributes>().holeScore)
            {
                startingPlayer = 0;
            }
            else if (players[0].GetComponent<ballAttributes>().holeScore > players[1].GetComponent<ballAttributes>().holeScore)
            {
                startingPlayer = 1;
            }
            currentPlayer = startingPlayer;
            // The 3 s wait leaves the scorecard in view before NextHole moves both balls to the
            // next tee.
            StartCoroutine(NextHole(3f));
            

        }
        else if (players[1].GetComponent<ballAttributes>().isFinishedHole && !players[0].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 0;
            Debug.Log("1");
        }
        else if (!players[1].GetComponent<ballAttributes>().isFinishedHole && players[0].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 1;
            Debug.Log("2");
        }
        else if (players[0].GetComponent<ballAttributes>().isOB && !players[0].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 0;
            Debug.Log("3");
        }
        else if (players[0].GetComponent<ballAttributes>().isOB && players[0].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 1;
            Debug.Log("4");
        }
        else if (players[1].GetComponent<ballAttributes>().isOB && !players[1].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 1;
            Debug.Log("5");
        }
        else if (players[1].GetComponent<ballAttributes>().isOB && players[1].GetComponent<ballAttributes>().isFinishedHole)
        {
            currentPlayer = 0;
            Debug.Log("6");
        }
        else if (!players[0].GetComponent<ballAttributes>().isStartedHole)
        {
            currentPlayer = 0;
            players[0].transform.position = holeStarts[currentHole].transform.position;
            players[0].transform.rotation = holeStarts[currentHole].transform.rotation;
            Debug.Log("7");
        }
        else if (!players[1].GetComponent<ballAttributes>().isStartedHole)
        {
            currentPlayer = 1;
            players[1].transform.position = holeStarts[currentHole].transform.position;
            players[1].transform.rotation = holeStarts[currentHole].transform.rotation;
            Debug.Log("8");
        }
        else if (distance1 <= distance2)
        {
            currentPlayer = 1;
            Debug.Log("9");
        }
        else
        {
            currentPlayer = 0;
            Debug.Log("10");
        }
        
        
        SetPlayerTurn(currentPlayer);
    }

    void SetPlayerTurn(int i)
    {
        // NextHole hides every ball, so a player who has not yet shot becomes visible only when
        // their turn comes.
        if(!players[i].GetComponent<ballAttributes>().isStartedHole)
        {
            players[i].GetComponent<MeshRenderer>().enabled = true;
        }
        if (i == 0)
        {
            aimBalls[0].SetActive(true);
            aimBalls[1].SetActive(false);
        }
        else if (i == 1)
        {
            aimBalls[0].SetActive(false);
            aimBalls[1].SetActive(true);
        }

        ShowGUI(true);
        // Clearing the out-of-bounds flag lets CheckSpeed stop this ball again after its next
        // shot.
        players[i].GetComponent<ballAttributes>().isOB = false;
        currentPlayerGo = players[i];
        currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = true;
        currentPlayerGo.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // ballPos jumps to the new ball and copies its facing, so aiming resumes from where that
        // ball points.
        ballPos.transform.position = players[currentPlayer].transform.position;
        ballPos.transform.eulerAngles = players[i].transform.eulerAngles;
        updateScore();
    }
    

    public void hitBall(float power)
    {

        audioSource.PlayOneShot(hitSound, 1);
        // Saved before the force is applied, so WaitOB can put the ball back exactly where this
        // shot began.
        lastPos = currentPlayerGo.transform.position;
        isTimeSet = false;
        currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = false;
        currentPlayerGo.GetComponent<Rigidbody>().drag = 0.05f;
        currentPlayerGo.GetComponent<Rigidbody>().angularDrag = 0.25f;
        currentPlayerGo.GetComponent<Rigidbody>().AddForce(currentPlayerGo.transform.forward * power * powerMultiplier);

        if (currentPlayer == 0)
        {
            player1Rotation = currentPlayerGo.transform.eulerAngles;
        }
        else if (currentPlayer == 1)
        {
            player2Rotation = currentPlayerGo.transform.eulerAngles;
        }
        ShowGUI(false);
        // isBallMoving is set only after 0.5 s, which gives physics time to move the ball before
        // CheckSpeed starts judging whether it has stopped.
        StartCoroutine(BallHit(0.5f));
        // Each shot adds one stroke to both the hole score and the running total.
        players[currentPlayer].GetComponent<ballAttributes>().holeScore++;
        players[currentPlayer].GetComponent<ballAttributes>().totalScore++;
        updateScore();
        currentPlayerGo.GetComponent<ballAttributes>().isStartedHole = true;

    }
    public IEnumerator BallHit(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        isBallMoving = true;
        
    }

    public void setRotateInt(int rotate)
    {
        rotateInt = rotate;
       
    }

    /// <summary>
    /// Cycles through the cameras in the order 0 → 1 → 2 → 0. The aiming UI is hidden in the orbit
    /// view and shown again on return to the first camera.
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

    public void ShowGUI(bool state)
    {
        // Acts on currentPlayer's aim ball, so currentPlayer must already point at the intended
        // player.
        aimBalls[currentPlayer].SetActive(state);
        mainPanel.SetActive(state);
    }

    public void ShowScorecard()
    {
        // Toggles rather than sets, so each call flips the scorecard's visibility.
        scorecard.SetActive(!scorecard.activeSelf);
    }

    public IEnumerator MaxStrokes(float seconds)
    {
        // Set before the first yield, so callers see the ball as finished right away.
        currentPlayerGo.GetComponent<ballAttributes>().isFinishedHole = true;
        // DOFade's alpha runs from 0 to 1, so 1 drives the text fully opaque within the short
        // tween, and the 3-second fade out waits for it.
        maxText.DOFade(1, 0.1f);
        // The text grows from 0.9 to full scale over 2 s while it fades.
        maxText.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        maxText.transform.DOScale(1f, 2f);
        maxText.DOFade(0, 3f).SetDelay(0.1f);
        currentPlayerGo.GetComponent<ballAttributes>().isOB = false;
        // The capped ball is hidden, and it plays no further part in this hole.
        currentPlayerGo.GetComponent<MeshRenderer>().enabled = false;
        yield return new WaitForSeconds(seconds);
        updateScore();
    }

    public IEnumerator InHole(float seconds)
    {

        audioSource.PlayOneShot(inHoleSound, 1);
        // A hole score of 1 when the ball drops counts as a hole in one.
        if (currentPlayerGo.GetComponent<ballAttributes>().holeScore == 1)
        {
            aceText.DOFade(1, 0.1f);
            aceText.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            aceText.transform.DOScale(1.1f, 2f);
            aceText.DOFade(0, 3f).SetDelay(0.1f);
        }
       
        yield return new WaitForSeconds(seconds);
        // The ball is hidden only after the delay, so it can be seen dropping in.
        currentPlayerGo.GetComponent<MeshRenderer>().enabled = false;
    }

    public IEnumerator WaitOB(float seconds)
    {
        obText.DOFade(1, 0.1f);
        obText.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        obText.transform.DOScale(1.1f, 2f);
        obText.DOFade(0, 3f).SetDelay(0.1f);
        yield return new WaitForSeconds(seconds);
        currentPlayerGo.GetComponent<Rigidbody>().freezeRotation = true;
        currentPlayerGo.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Going out of bounds costs one penalty stroke on both the hole and the total.
        currentPlayerGo.GetComponent<ballAttributes>().holeScore++;
        currentPlayerGo.GetComponent<ballAttributes>().totalScore++;
        updateScore();
        isBallMoving = false;
        ShowGUI(true);
        currentPlayerGo.transform.eulerAngles = ballPos.transform.eulerAngles;
        // The ball returns to lastPos, the point where the failed shot began.
        currentPlayerGo.transform.position =  lastPos;
        // Runs the same cap and turn choice as a normal stop, so a penalty can bring the ball up
        // to the 8-stroke limit.
        checkStrokes();
    }

    public IEnumerator NextHole(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        // Advances while a later hole exists. Past the last index, the round ends and the
        // scorecard is not reset.
        if(currentHole < holeStarts.Length - 1)
        {
            currentHole++;
            // Index 9 is the tenth hole, so an ad plays once at the halfway point of an 18-hole
            // course.
            if (currentHole == 9)
            {
                ShowAd();
            }
            bothFinished = false;

        }
        else
        {
            GameFinished();
            ShowAd();
            gameFinished = true;
        }

        if (!gameFinished)
        {
            // Every ball is cleared, stopped, hidden and placed on the new tee. Only the starting
            // player's ball is shown again.
            for (int i = 0; i < players.Length; i++)
            {
                
                players[i].GetComponent<ballAttributes>().Reset();
                players[i].GetComponent<Rigidbody>().velocity = Vector3.zero;
                players[i].GetComponent<Rigidbody>().freezeRotation = true;
                players[i].GetComponent<MeshRenderer>().enabled = false;
                players[i].transform.position = holeStarts[currentHole].transform.position;
                players[i].transform.rotation = holeStarts[currentHole].transform.rotation;
            }
            players[startingPlayer].GetComponent<SphereCollider>().enabled = true;
            players[startingPlayer].GetComponent<MeshRenderer>().enabled = true;
            players[startingPlayer].GetComponent<Rigidbody>().isKinematic = false;
            currentPlayerGo = players[startingPlayer];
            updateScore();
            ShowGUI(true);
            // This toggle closes the scorecard that CheckTurn opened at the end of the previous
            // hole.
            ShowScorecard();
            // Uses currentPlayer, which CheckTurn set equal to startingPlayer before starting this
            // coroutine.
            ballPos.transform.localRotation = players[currentPlayer].transform.localRotation;
            // The orbit camera starts 10 units above the target's centre and 10 units along world
            // +Z from it.
            cameras[2].transform.position = holeTargets[currentHole].GetComponent<Renderer>().bounds.center + new Vector3(0, 10, 10);
            aimBalls[startingPlayer].SetActive(true);
            
        }
      
    }

    public void GameFinished()
    {
        playAgainPanel.SetActive(true);
        ShowGUI(false);
    }

    public void PlayAgain()
    {
        players[0].GetComponent<ballAttributes>().totalScore = 0;
        players[1].GetComponent<ballAttributes>().totalScore = 0;
        players[0].GetComponent<ballAttributes>().holeScore = 0;
        players[1].GetComponent<ballAttributes>().holeScore = 0;
        for (int i = 0; i < scoretexts1.Length; i++)
        {
            scoretexts1[i].GetComponent<Text>().text = "";
            scoretexts2[i].GetComponent<Text>().text = "";
        }
        playAgainPanel.SetActive(false);
        ShowScorecard();
        // Resetting to -1 lets NextHole step forward to the first hole, as it does at Start.
        currentHole = -1;
        gameFinished = false;
        ShowScorecard();
        StartCoroutine(NextHole(0.02f));
    }


    public void Home()
    {
        homePanel.SetActive(true);
    }

    public void MoreGames()
    {
        Application.OpenURL("market://search?q=pub:SampleDevHouse");
    }

    public void Rate()
    {
        Application.OpenURL("market://details?id=com.sampledevhouse.minigolfadventure");
    }

    public void ShowAd()
    {
        StartCoroutine(ShowAdWhenReady());


    }

    IEnumerator ShowAdWhenReady()
    {
        // Polls every 0.25 s until the placement is ready.
        while (!Monetization.IsReady(placementId))
        {
            yield return new WaitForSeconds(0.25f);
        }

        // The content is shown only if it is a ShowAdPlacementContent; any other content type is
        // skipped.
        ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;

        if (ad != null)
        {
            ad.Show();
        }
    }

    public void Yes()
    {
        // Reloads the scene at build index 0.
        SceneManager.LoadScene(0);
    }

    public void No()
    {
        homePanel.SetActive(false);
    }

    public void SetParTexts()
    {
        parTotal = 0;
        for (int i = 0; i < parTexts.Length; i++)
        {
            // The "course" preference selects one of four par tables (0 to 3). Any other value
            // leaves the texts untouched and the total at 0. parTexts must have no more than 18
            // entries.
            if (PlayerPrefs.GetInt("course", 0) == 0)
            {
                parTexts[i].text = coursePar1[i].ToString();
                parTotal += coursePar1[i];
            }
            else if (PlayerPrefs.GetInt("course", 0) == 1)
            {
                parTexts[i].text = coursePar2[i].ToString();
                parTotal += coursePar2[i];
            }
            else if (PlayerPrefs.GetInt("course", 0) == 2)
            {
                parTexts[i].text = coursePar3[i].ToString();
                parTotal += coursePar3[i];
            }
            else if (PlayerPrefs.GetInt("course", 0) == 3)
            {
                parTexts[i].text = coursePar4[i].ToString();
                parTotal += coursePar4[i];
            }
        }
        parTotalText.text = parTotal.ToString();
    }
}
