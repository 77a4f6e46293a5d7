// Scene 0, built in code: the objects and the inspector values that the scripts' public fields
// expect, as the Unity editor would hold them. Art is left out; a lane is its tee, target, hole,
// OB ground and water.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build is the builder for scene 0. Engine runs it at the start, and again whenever scene 0 is
/// loaded, after clearing every object, component, coroutine and tween. Each load therefore gets
/// fresh objects, while values kept elsewhere, such as PlayerPrefs, carry over.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Holes per course. It also sets how many cells each scorecard row gets and how far apart
    /// whole courses sit along x.
    /// </summary>
    public const int holes = 18;
    /// <summary>
    /// Distance along z from each tee (z = 0) to its target and hole.
    /// </summary>
    public const float laneLength = 28;

    public static void Build()
    {
        Menu menu = new GameObject("Menu").AddComponent<Menu>();
        menu.courses = new GameObject[4];
        // Four courses are built, and only course 0 is orbited by the menu camera.
        for (int c = 0; c < menu.courses.Length; c++)
        {
            menu.courses[c] = Course(c);
        }

        Camera menuCam = Make("MenuCam", null).AddComponent<Camera>();
        // Course 0 sits at (9000, 0, 14), so the camera starts at (9000, 20, -16), above and
        // behind the middle of its lanes.
        menuCam.transform.position = menu.courses[0].transform.position + new Vector3(0, 20, -30);
        RotateCamera orbit = menuCam.gameObject.AddComponent<RotateCamera>();
        orbit.target = menu.courses[0].transform;
        orbit.rotateSpeed = 10;
        menu.menuCam = menuCam;
        // The menu canvas hangs under the menu camera, so switching that camera's object off also
        // hides every menu panel, because activity is inherited from the parent.
        menu.menuCanvas = Make("MenuCanvas", menuCam.gameObject).AddComponent<Canvas>();
        Make("MainMenu", menu.menuCanvas.gameObject);
        // Panels made inactive stay off the screen until a script turns them on.
        menu.modePanel = Make("ModePanel", menu.menuCanvas.gameObject, false);
        menu.playersPanel = Make("PlayersPanel", menu.menuCanvas.gameObject, false);
        menu.coursesPanel = Make("CoursesPanel", menu.menuCanvas.gameObject, false);
        // Nothing in the scripts opens the sign-in prompt, so the scene shows it at the start.
        menu.signInPanel = Make("SignInPanel", menu.menuCanvas.gameObject);
        menu.recordsPanel = Make("RecordsPanel", menu.menuCanvas.gameObject, false);
        menu.settingsPanel = Make("SettingsPanel", menu.menuCanvas.gameObject, false);

        // Both mode roots start inactive, so none of their scripts get Awake, Start or Update
        // until the menu switches one on; the host runs these only for objects active in the
        // hierarchy.
        GameObject single = Make("SinglePlayer", null, false);
        GameObject two = Make("TwoPlayer", null, false);
        menu.singlePlayer = single;
        menu.twoPlayer = two;
        SinglePlayer sp = single.AddComponent<SinglePlayer>();
        TwoPlayer tp = two.AddComponent<TwoPlayer>();

        sp.powerMultiplier = 1.5f;
        sp.ball = Ball("Ball", single, sp, tp, menu);
        sp.ballPos = Make("AimPivot", single);
        sp.aimBalls = new[] { Place("AimBall", sp.ballPos, "Aim", Vector3.zero) };
        // The cameras come in the order behind, top, overview.
        sp.cameras = Cameras(single);
        sp.menuCam = menuCam;
        sp.audioSource = single.AddComponent<AudioSource>();
        sp.hitSound = new AudioClip("hit");
        sp.inHoleSound = new AudioClip("in hole");
        sp.splashSound = new AudioClip("splash");
        GameObject cameraController = Make("CameraController", single);
        // The same three camera objects, in the same order as sp.cameras, so an index picks the
        // same camera in both places.
        cameraController.AddComponent<CameraController>().cameras = new[] { sp.cameras[0].gameObject, sp.cameras[1].gameObject, sp.cameras[2].gameObject };

        // The single-player canvas lives under the SinglePlayer root, so it stays hidden while
        // that root is inactive; the two-player canvas is placed the same way under TwoPlayer.
        Canvas gameCanvas = Make("GameCanvas", single).AddComponent<Canvas>();
        menu.gameCanvas = gameCanvas;
        sp.mainPanel = Make("MainPanel", gameCanvas.gameObject);
        // The returned fill image is dropped here, because SinglePlayer has no field for it.
        PowerMeter(sp.mainPanel, sp, tp, menu);
        // Each caption is followed by the text that the script writes its value into.
        Label(sp.mainPanel, "Hole");
        sp.holeIntText = Label(sp.mainPanel, "0");
        Label(sp.mainPanel, "Strokes");
        sp.strokeIntText = Label(sp.mainPanel, "0");
        sp.practicePanel = Make("PracticePanel", gameCanvas.gameObject, false);
        sp.scorecard = Make("Scorecard", gameCanvas.gameObject, false);
        Label(sp.scorecard, "Par");
        // Eighteen empty cells, which the screen prints as - until a script fills them.
        sp.parTexts = Row(sp.scorecard);
        sp.parTotalText = Label(sp.scorecard, "0");
        Label(sp.scorecard, "Score");
        sp.scoreTexts = Row(sp.scorecard);
        sp.scoreTotalText = Label(sp.scorecard, "0");
        sp.homePanel = Make("HomePanel", gameCanvas.gameObject, false);
        sp.playAgainPanel = Make("PlayAgainPanel", gameCanvas.gameObject, false);
        // Notices start transparent and appear only after a script raises their alpha.
        sp.obText = Notice(gameCanvas.gameObject, "OB");
        sp.aceText = Notice(gameCanvas.gameObject, "ACE");
        sp.maxText = Notice(gameCanvas.gameObject, "MAX");

        tp.powerMultiplier = 1.5f;
        tp.players = new[] { Ball("Ball 1", two, sp, tp, menu), Ball("Ball 2", two, sp, tp, menu) };
        // Player 1's ball is the current one at the start.
        tp.currentPlayerGo = tp.players[0];
        tp.ballPos = Make("AimPivot", two);
        tp.aimBalls = new[] { Place("AimBall 1", tp.ballPos, "Aim", Vector3.zero), Place("AimBall 2", tp.ballPos, "Aim", Vector3.zero) };
        // Only the first player's arrow shows at the start.
        tp.aimBalls[1].SetActive(false);
        tp.cameras = Cameras(two);
        tp.menuCam = menuCam;
        tp.audioSource = two.AddComponent<AudioSource>();
        // Both modes play the same three clips.
        tp.hitSound = sp.hitSound;
        tp.inHoleSound = sp.inHoleSound;
        tp.splashSound = sp.splashSound;

        tp.canvasMenu = menu.menuCanvas;
        tp.canvasGame = Make("GameCanvas", two).AddComponent<Canvas>();
        GameObject canvas = tp.canvasGame.gameObject;
        tp.mainPanel = Make("MainPanel", canvas);
        tp.powerBar = PowerMeter(tp.mainPanel, sp, tp, menu);
        Label(tp.mainPanel, "Hole");
        tp.holeText = Label(tp.mainPanel, "0");
        Label(tp.mainPanel, "Strokes");
        tp.scoreText = Label(tp.mainPanel, "0");
        // Shown here, as TwoPlayer's first NextHole toggles it off.
        tp.scorecard = Make("Scorecard", canvas);
        Label(tp.scorecard, "Par");
        tp.parTexts = Row(tp.scorecard);
        tp.parTotalText = Label(tp.scorecard, "0");
        Label(tp.scorecard, "P1");
        // TwoPlayer takes its score cells as objects rather than texts.
        tp.scoretexts1 = Objects(Row(tp.scorecard));
        tp.totalScoreText1 = Label(tp.scorecard, "0");
        Label(tp.scorecard, "P2");
        tp.scoretexts2 = Objects(Row(tp.scorecard));
        tp.totalScoreText2 = Label(tp.scorecard, "0");
        tp.homePanel = Make("HomePanel", canvas, false);
        tp.playAgainPanel = Make("PlayAgainPanel", canvas, false);
        tp.obText = Notice(canvas, "OB");
        tp.aceText = Notice(canvas, "ACE");
        tp.maxText = Notice(canvas, "MAX");
    }

    /// <summary>
    /// Eighteen straight lanes along z, each far from the others: the tee faces the hole,
    /// OB ground runs along both sides, and odd holes have water beside the hole.
    /// </summary>
    static GameObject Course(int c)
    {
        GameObject course = Make("Course " + (c + 1), null);
        // The course's own position is the middle of its lanes. For c = 1 this gives x = (18 + 9)
        // · 1000 = 27000 and z = 14, half way down a lane.
        course.transform.position = new Vector3((c * holes + holes / 2) * 1000, 0, laneLength / 2);
        for (int h = 0; h < holes; h++)
        {
            // Lanes are 1000 apart along x, and the courses follow one another; for example,
            // course 3, hole 3 is at x = (2 · 18 + 2) · 1000 = 38000. The widest collider reaches
            // only 14 to either side, so lanes never touch.
            float x = (c * holes + h) * 1000;
            string number = (h + 1).ToString("00");
            Place("HoleStart " + number, course, "HoleStart", new Vector3(x, 0, 0));
            Place("HoleTarget " + number, course, "HoleTarget", new Vector3(x, 0, laneLength)).AddComponent<MeshRenderer>();
            // The hole is a trigger sphere of radius 0.5. A ball of radius 0.25 gets
            // OnTriggerEnter once the two centres come within 0.75 of each other.
            Place("Hole " + number, course, "Hole", new Vector3(x, 0, laneLength)).AddComponent<SphereCollider>().isTrigger = true;
            // Each OB box is 10 wide and centred 9 off the lane, so the fairway is clear from x -
            // 4 to x + 4. The boxes run in z from -20 to 320 and are solid, so a ball that touches
            // one gets OnCollisionEnter.
            Ground("OB Left " + number, course, "OB", new Vector3(x - 9, 0, 150), new Vector3(10, 1, 340));
            Ground("OB Right " + number, course, "OB", new Vector3(x + 9, 0, 150), new Vector3(10, 1, 340));
            // h counts from zero, so h % 2 == 0 picks holes 1, 3, 5 and so on.
            if (h % 2 == 0)
            {
                // The water spans x + 1.5 to x + 4 and z 25 to 31, just right of the hole at z 28.
                // It is a trigger, so a ball gets OnTriggerEnter there.
                Ground("Water " + number, course, "Water", new Vector3(x + 2.75f, 0, laneLength - 1), new Vector3(2.5f, 1, 6)).isTrigger = true;
            }
        }
        return course;
    }

    static BoxCollider Ground(string name, GameObject parent, string tag, Vector3 position, Vector3 size)
    {
        BoxCollider box = Place(name, parent, tag, position).AddComponent<BoxCollider>();
        // Size is in the object's own units; the host multiplies it by the object's scale, which
        // stays 1 here.
        box.size = size;
        return box;
    }

    /// <summary>
    /// Aim arrows are tagged Aim and hang under the aim pivot, which turns with the ball.
    /// </summary>
    static GameObject Place(string name, GameObject parent, string tag, Vector3 position)
    {
        GameObject go = Make(name, parent);
        go.tag = tag;
        // Positions are world positions, because in this host a parent does not move its children.
        go.transform.position = position;
        return go;
    }

    static GameObject Ball(string name, GameObject parent, SinglePlayer sp, TwoPlayer tp, Menu menu)
    {
        GameObject ball = Make(name, parent);
        // Half scale gives the ball's sphere collider a radius of 0.5 · 0.5 = 0.25.
        ball.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        // With mass 0.5, a force F added for one 0.02 s step changes the velocity by 0.04 F.
        ball.AddComponent<Rigidbody>().mass = 0.5f;
        // Without this sphere the host would move the ball but report no contacts.
        ball.AddComponent<SphereCollider>();
        // The screen lists a ball only while this renderer is enabled.
        ball.AddComponent<MeshRenderer>();
        ballAttributes attributes = ball.AddComponent<ballAttributes>();
        attributes.singlePlayer = sp;
        attributes.twoPlayer = tp;
        attributes.menu = menu;
        return ball;
    }

    static Camera[] Cameras(GameObject parent)
    {
        Camera[] cameras = { Make("Camera Behind", parent).AddComponent<Camera>(), Make("Camera Top", parent).AddComponent<Camera>(), Make("Camera Overview", parent).AddComponent<Camera>() };
        // Only the top camera is placed, 30 above the origin; the other two stay at the origin
        // until a script moves them.
        cameras[1].transform.position = new Vector3(0, 30, 0);
        return cameras;
    }

    static Image PowerMeter(GameObject panel, SinglePlayer sp, TwoPlayer tp, Menu menu)
    {
        PowerBar meter = Make("PowerBar", panel).AddComponent<PowerBar>();
        meter.singleplayer = sp;
        meter.twoPlayer = tp;
        meter.menu = menu;
        // The screen reports this image as a bar, along with its fillAmount.
        meter.powerBar = Make("PowerFill", meter.gameObject).AddComponent<Image>();
        // The power readout starts transparent, and its object is named 0Text.
        meter.powerText = Notice(meter.gameObject, "0");
        return meter.powerBar;
    }

    static Text[] Row(GameObject parent)
    {
        Text[] row = new Text[holes];
        for (int i = 0; i < holes; i++)
        {
            row[i] = Label(parent, "");
        }
        return row;
    }

    static GameObject[] Objects(Text[] texts)
    {
        return System.Array.ConvertAll(texts, t => t.gameObject);
    }

    static Text Label(GameObject parent, string text)
    {
        // Every label's object is named Text, so labels are told apart only by their text and
        // order.
        Text label = Make("Text", parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A text that stays transparent until a script fades it in.
    /// </summary>
    static Text Notice(GameObject parent, string text)
    {
        Text notice = Label(parent, text);
        notice.gameObject.name = text + "Text";
        // The screen skips texts whose alpha is 0.
        notice.color.a = 0;
        return notice;
    }

    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        // A null parent makes a root object.
        go.transform.parent = parent == null ? null : parent.transform;
        go.SetActive(active);
        return go;
    }
}
