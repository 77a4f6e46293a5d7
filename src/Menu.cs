/*
 * Drives the main menu. Awake starts ads and the Play Games platform and stores this instance in
 * the static menu field, and Start tries a silent sign-in. The button handlers then lead the
 * player from the mode panel through the player count and course choice into a round. Courses
 * turns on one course object, saves its index under the "course" preference that SinglePlayer
 * reads, and enables the single- or two-player controller based on players. Sign-in choices are
 * saved under "signedin" as 1 for signed in, 0 for No and 2 for Never.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Monetization;


public class Menu : MonoBehaviour {

    /// <summary>
    /// Set in Awake; SinglePlayer reads signedIn through it, so the field is null until this object
    /// has awoken.
    /// </summary>
    public static Menu menu;

    private string gameId = "UNITY_ADS_GAME_ID";

    public GameObject[] courses;



    public GameObject singlePlayer;

    public Canvas menuCanvas;
    public Canvas gameCanvas;

    public Camera menuCam;

    public bool signedIn;


    public GameObject twoPlayer;

    public GameObject modePanel;
    public GameObject playersPanel;
    public GameObject coursesPanel;
    public GameObject signInPanel;
    public GameObject recordsPanel;
    public GameObject settingsPanel;

    public bool practice;
    /// <summary>
    /// Read by Courses, PowerBar and ballAttributes: 1 sends play to the single-player controller,
    /// and any other value sends it to the two-player one.
    /// </summary>
    public int players;



    void Awake()
    {
        Monetization.Initialize(gameId, false);
        PlayGamesPlatform.Activate();

        menu = this;

        
    }

    // Use this for initialization
    void Start () {
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(ProcessAuthentication);
        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void ProcessAuthentication(bool success)
    {
        if (success)
        {
            signedIn = true;
            PlayerPrefs.SetInt("signedin", 1);

            Debug.Log("Authenticated, checking achievements");
        }
        else
        {
            Debug.Log("Failed to authenticate");
        }
    }

    public void Play()
    {
        modePanel.SetActive(true);
    }

    /// <summary>
    /// Practice sets one player itself and skips the players panel, going straight to the course
    /// choice.
    /// </summary>
    public void Practice()
    {
        singlePlayer.GetComponent<SinglePlayer>().practiceMode = true;
        players = 1;
        coursesPanel.SetActive(true);
        modePanel.SetActive(false);
    }

    public void Players(int num)
    {
        players = num;
        coursesPanel.SetActive(true);
    }

    /// <summary>
    /// Unlike Practice, this leaves players unset; Players(num) on the players panel supplies it
    /// before the courses panel opens.
    /// </summary>
    public void Normal()
    {
        singlePlayer.GetComponent<SinglePlayer>().practiceMode = false;
        playersPanel.SetActive(true);
        modePanel.SetActive(false);

    }


    /// <summary>
    /// num indexes courses directly. Close hides the menu panels, then every course is hidden so
    /// only the chosen one stays on. For example, Courses(2) with players at 2 shows course 2,
    /// stores 2 and enables twoPlayer.
    /// </summary>
    public void Courses(int num)
    {
        Close();

        for (int a = 0; a < courses.Length; a++)
        {
            courses[a].SetActive(false);
        }

        courses[num].SetActive(true);
        PlayerPrefs.SetInt("course", num);

        if (players == 1)
        {
            twoPlayer.SetActive(false);
            singlePlayer.SetActive(true);
        } else
        {
            singlePlayer.SetActive(false);
            twoPlayer.SetActive(true);
        }

        // The menu camera goes off once play begins; SinglePlayer.Yes turns it back on.
        menuCam.gameObject.SetActive(false);
    }


    /// <summary>
    /// Unlike ProcessAuthentication, this callback hides the sign-in panel whether or not sign-in
    /// works; a failure leaves signedIn and the stored flag as they were.
    /// </summary>
    public void SignIn()
    {
        Social.localUser.Authenticate((bool success) => {
            if (success)
            {
                PlayerPrefs.SetInt("signedin", 1);
                signedIn = true;
            }
            signInPanel.SetActive(false);
        });
    }

    public void No()
    {
        signedIn = false;
        PlayerPrefs.SetInt("signedin", 0);
        signInPanel.SetActive(false);
    }

    public void Never()
    {
        signedIn = false;
        signInPanel.SetActive(false);
        PlayerPrefs.SetInt("signedin", 2);
    }


    public void Close()
    {
        modePanel.SetActive(false);
        playersPanel.SetActive(false);
        coursesPanel.SetActive(false);
        recordsPanel.SetActive(false);
        signInPanel.SetActive(false);
    }

    public void Quit()
    {
        Application.Quit();
    }

    /// <summary>
    /// When not signed in, this starts sign-in instead of opening the panel, so the player must
    /// press Records again afterwards.
    /// </summary>
    public void Records()
    {
        if (Social.localUser.authenticated)
        {
            recordsPanel.SetActive(true);

        } else
        {
            Social.localUser.Authenticate(ProcessAuthentication);
        }
    }

    public void Settings()
    {
        settingsPanel.SetActive(true);
        playersPanel.SetActive(false);
    }

    public void Leaderboards()
    {
        recordsPanel.SetActive(false);
        Social.ShowLeaderboardUI();
    }

    public void Achievements()
    {
        recordsPanel.SetActive(false);
        Social.ShowAchievementsUI();
    }

    public void MoreGames()
    {
        Application.OpenURL("market://search?q=pub:belneDex");
    }

}
