/*
 * Tracks the helicopter's fuel as a countdown in timeLeft, starting at gameLength, and reports
 * fuel achievements. Each frame Update refills the tank when the static refuel flag is set, marks
 * fuel as flowing when rotor_Velocity is above 0.35, and starts a CheckTime coroutine. CheckTime
 * burns fuel after a one-second wait or, once timeLeft reaches zero, sets emptyFuel and spins the
 * rotor down. UpdateTimerGui copies timeLeft into the static timerGui for other scripts, and
 * TimeRemaining formats the count as text. Achievement flags are stored in PlayerPrefs, so each
 * achievement is reported only while its stored flag is unset.
 */
using System;
using UnityEngine;
using System.Collections;
using TELREVIK.iOS.GameKit;

[Serializable]
public class Fuel : MonoBehaviour
{
    [NonSerialized]
    public static int checkFailed;
    private Vector3 StartPos;
    [NonSerialized]
    public static float Fuel_quantity;
    [NonSerialized]
    public static int gameLength = 200000;
    [NonSerialized]
    public static float timerGui;
    private float timeSinceLastPlay;
    /// <summary>
    /// Remaining fuel in whole units: it starts at gameLength, falls by 1 to 3 per finished
    /// CheckTime run while fuel flows, rises by 1 per run otherwise, and is clamped to 0 when it
    /// runs out.
    /// </summary>
    private float timeLeft;
    public bool fuelFlows;
    [NonSerialized]
    public static bool refuel;
    [NonSerialized]
    public static bool emptyFuel;
    public int rozdil;
    public TELREVIK.iOS.GameKit.GameKitXT csScript;
    private bool fuel_achievement;
    private bool fuel_achievement_50;
    public GameObject achievement_audio;
    [NonSerialized]
    public static int leaderBoard;

    public virtual void Awake()
    {
        Fuel_quantity = gameLength;
        fuelFlows = false;
        emptyFuel = false;
        timeLeft = gameLength;
        timeSinceLastPlay = Time.time;
        StartPos = transform.position;
        timerGui = timeLeft;
        // With fuelFlows still false, this first run takes the not-flowing branch, so timeLeft
        // becomes 200001 when rozdil is 0.
        StartCoroutine(CheckTime());
        TimeRemaining();
        // The _Achievements object, whose audio plays on an award, is looked up only while an
        // achievement is unearned; if both flags are stored, achievement_audio keeps its Inspector
        // value.
        if (PlayerPrefs.GetInt("fuel_empty_50") == 0)
        {
            fuel_achievement_50 = false;
            achievement_audio = GameObject.Find("_Achievements");
        }
        else
        {
            fuel_achievement_50 = true;
        }
        if (PlayerPrefs.GetInt("fuel_empty") == 0)
        {
            fuel_achievement = false;
            achievement_audio = GameObject.Find("_Achievements");
        }
        else
        {
            fuel_achievement = true;
        }
    }

    public virtual void Update()
    {
        if (refuel == true)
        {
            // rozdil is the shortfall from a full tank: timeLeft 150000 gives rozdil 50000 and
            // refills to 200000. Once filled, nothing is short, so the runs take nothing off.
            rozdil = ((int)(gameLength - timeLeft));
            timeLeft += rozdil;
            rozdil = 0;
            emptyFuel = false;
            if (Refuel_button_script.refuelBtnPressed == true&&refuel==true)
            {
                UpdateTimerGui();
            }
        }
        if (emptyFuel == false)
        {
            // At or below 0.35 rotor velocity, CheckTime runs add fuel back instead of burning it.
            if (helicopter_script.rotor_Velocity > 0.35f)
            {
                fuelFlows = true;
            }
            else
            {
                fuelFlows = false;
            }
            // Every frame that reaches one of these calls starts another CheckTime coroutine, so
            // runs overlap and each one deducts on its own after its one-second wait. While the
            // refuel button is pressed, runs start only when fuel flows.
            if (Refuel_button_script.refuelBtnPressed == true)
            {
                if (fuelFlows == true)
                {
                    StartCoroutine(CheckTime());
                    TimeRemaining();
                }
                else
                {
                    fuelFlows = false;
                }
            }
            else
            {
                StartCoroutine(CheckTime());
                TimeRemaining();
            }
        }
    }

    public virtual void UpdateTimerGui()
    {
        timerGui = timeLeft;
        // The first time the dashboard percentage drops below 50, 25 points are added to the
        // stored total (100 becomes 125), and the saved flag stops a second report.
        if (!fuel_achievement_50 && Dashboard_Gauges_Script.percentages < 50)
        {
            GameKitXT.ReportAchievement("fuel", 50.0);
            GameKitXT.ShowBanner("Run 50% out of fuel", "You should refuel on airbase");
            _Achievement.previous_points = PlayerPrefs.GetInt("achievement_points");
            _Achievement.leaderBoard = _Achievement.previous_points + 25;
            GameKitXT.ReportScore("achievement_points", _Achievement.leaderBoard);
            PlayerPrefs.SetInt("achievement_points", _Achievement.leaderBoard);
            achievement_audio.audio.Play();
            PlayerPrefs.SetInt("fuel_empty_50", 1);
            fuel_achievement_50 = true;
        }
    }

    private IEnumerator CheckTime()
    {
        // rozdil is subtracted on every run; after a refuel, Update has left it at 0.
        timeLeft -= rozdil;
        if (timeLeft > 0)
        {
            if (fuelFlows == true)
            {
                UpdateTimerGui();
                yield return new WaitForSeconds(1);
                // Rotor velocity is read after the wait: below 0.5 burns 1 unit, 0.5 up to 0.7
                // burns 2, and 0.7 or more burns 3.
                if (helicopter_script.rotor_Velocity < 0.5f)
                {
                    timeLeft -= 1;
                }
                else if (helicopter_script.rotor_Velocity >= 0.5f && helicopter_script.rotor_Velocity < 0.7f)
                {
                    timeLeft -= 2;
                }
                else
                {
                    timeLeft -= 3;
                }
            }
            else
            {
                // The int cast drops any fraction before the value is stored back.
                timeLeft = (int)(timeLeft + 1);
            }
        }
        else
        {
            // Clamping to zero makes the refuel shortfall a full tank (rozdil 200000), and
            // emptyFuel stops Update from starting new runs until refuel clears it.
            fuelFlows = false;
            timeLeft = 0;
            emptyFuel = true;
            if (!fuel_achievement)
            {
                GameKitXT.ReportAchievement("fuel", 100.0);
                GameKitXT.ShowBanner("Out of fuel completed", "Next time try to refuel!");
                _Achievement.previous_points = PlayerPrefs.GetInt("achievement_points");
                _Achievement.leaderBoard = _Achievement.previous_points + 50;
                GameKitXT.ReportScore("achievement_points", _Achievement.leaderBoard);
                PlayerPrefs.SetInt("achievement_points", _Achievement.leaderBoard);
                achievement_audio.audio.Play();
                PlayerPrefs.SetInt("fuel_empty", 1);
                fuel_achievement = true;
            }
            // refuelReady mirrors whether inRefuelCollider is set at the moment fuel runs out.
            if (Refuel_Script.inRefuelCollider == false)
            {
                Refuel_Script.refuelReady = false;
            }
            else
            {
                Refuel_Script.refuelReady = true;
            }
            // The rotor is forced down only in simLevel mode. From above 0.4 it steps through 0.5,
            // 0.25 and 0.1 over about four seconds; otherwise it steps through 0.1, 0.05 and 0
            // over about three.
            if (GUI_rotor.simLevel == true)
            {
                if (helicopter_script.rotor_Velocity > 0.4f)
                {
                    yield return new WaitForSeconds(1);
                    helicopter_script.rotor_Velocity = 0.5f;
                    yield return null;
                    yield return new WaitForSeconds(2);
                    helicopter_script.rotor_Velocity = 0.25f;
                    yield return null;
                    yield return new WaitForSeconds(1);
                    helicopter_script.rotor_Velocity = 0.1f;
                    yield return null;
                }
                else
                {
                    yield return new WaitForSeconds(1);
                    helicopter_script.rotor_Velocity = 0.1f;
                    yield return null;
                    yield return new WaitForSeconds(1);
                    helicopter_script.rotor_Velocity = 0.05f;
                    yield return null;
                    yield return new WaitForSeconds(1);
                    helicopter_script.rotor_Velocity = 0;
                    yield return null;
                }
            }
        }
    }

    /// <summary>
    /// Only waits two seconds and one frame; it changes no state.
    /// </summary>
    public virtual IEnumerator Refueling()
    {
        yield return new WaitForSeconds(2);
        yield return null;
    }

    public virtual string TimeRemaining()
    {
        string formatted;
        int secondsLeft;
        secondsLeft = ((int)(timeLeft));
        formatted = null;
        // Minutes are written with no separator before two-digit seconds: 125 gives "205", 5 gives
        // "05", and 200000 gives "333320".
        if (secondsLeft > 59)
        {
            formatted += secondsLeft / 60 + "";
        }
        if (secondsLeft >= 0)
        {
            string seconds;
            seconds = (secondsLeft % 60).ToString();
            if (seconds.Length < 2)
            {
                formatted += "0" + seconds;
            }
            else
            {
                formatted += seconds;
            }
        }
        // A negative count skips both parts and returns null.
        return formatted;
    }

    public virtual void Main()
    {
    }
}
