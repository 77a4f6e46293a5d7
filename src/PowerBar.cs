/*
 * Runs a power meter that sweeps between about 1 and 100 while started and, when stopped, sends
 * the value to the active controller. Update moves power by powerBarSpeed per second, turns around
 * at each end, and always mirrors power into the bar's fill. PowerButton switches between
 * StartPowerBar and StopPowerBar.
 */
using UnityEngine;

using UnityEngine.UI;

using DG.Tweening;

public class PowerBar : MonoBehaviour {

    private bool powerMeterStarted;

    private bool increasePowerBar;

    public float power;
    public float hitPower;

    public Image powerBar;


    public float powerBarSpeed = 20f;

    public Text powerText;

    public SinglePlayer singleplayer;
    public TwoPlayer twoPlayer;

    public Menu menu;

    // Use this for initialization
    void Start () {
        DOTween.Init();
    }
	
	// Update is called once per frame
	void Update () {
        // Direction changes only after power crosses a bound, so it can overshoot: at speed 20 and
        // a 0.1 s frame, 99.5 rises to 101.5 before falling.
        if (powerMeterStarted)
        {
            if (increasePowerBar && power <= 100)
            {
                power += powerBarSpeed * Time.deltaTime;
            }
            else if (increasePowerBar && power > 100)
            {
                increasePowerBar = false;
            }
            else if (!increasePowerBar && power >= 1)
            {
                power -= powerBarSpeed * Time.deltaTime;
            }
            else if (!increasePowerBar && power < 1)
            {
                increasePowerBar = true;
            }

            powerText.text = ((int)power).ToString();
        } 

        powerBar.fillAmount = (power / 100);

    }
    public float FillAmount()
    {
        power = Mathf.Clamp(power, 1, power);

        return power;
    }

    public void PowerButton()
    {
        if (powerMeterStarted)
        {
            StopPowerBar();
        } else
        {
            StartPowerBar();
        }
    }
    public void StartPowerBar()
    {
        powerMeterStarted = true;
        powerText.DOFade(1, 0.1f);
        powerText.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f); 

    }

    public void StopPowerBar()
    {
        powerMeterStarted = false;

        // menu.players chooses which controller gets the shot. Power then resets to 0, so the bar
        // shows empty until the meter restarts.
        if (menu.players == 1)
        {
            singleplayer.hitBall(power);
        } else
        {
            twoPlayer.hitBall(power);
        }

        powerText.transform.DOScale(0.8f, 1f);
        powerText.DOFade(0, 3f);

        power = 0;
    }

}
