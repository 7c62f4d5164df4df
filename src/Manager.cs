/*
 * Keeps the in-game clock on the main camera. Start loads the DateTime from the CurrentTime file,
 * and a repeating TimePass adds one game minute per tick until 17:00. At 17:00 UpdateTimer posts a
 * notification and stops the clock, which enables OvalOfficeController's exit arrow. NextDay and
 * WaitTillMonday move the date forward, increment OvalOfficeController.OOC.day and save the time.
 * Quitting or pausing also saves the time and the stats.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Manager : MonoBehaviour
{
    private System.Globalization.Calendar cal;
    public DateTime DT;
    public Text Timer;
    public float SpeedMultiplier;
    public AudioClip CuckooEffect;
    public GameObject Notification;
    void Start()
    {
        var path = Application.persistentDataPath + "/CurrentTime";
        // The file must exist and hold an Int64 written by DateTime.ToBinary, as Menu.NewGame and
        // the save methods here write it, or Parse throws.
        DT = DateTime.FromBinary(Int64.Parse(File.ReadAllText(path)));
        UpdateTimer();
        // At normal speed one game minute passes every 0.25 real seconds, so a working hour lasts
        // 15 seconds.
        InvokeRepeating("TimePass", 0.25f, 0.25f);
        SpeedMultiplier = 1;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void TimePass()
    {
        // The clock freezes at 17:00, so calls after that only leave the display as it is.
        if (DT.Hour < 17)
        {
            DT = DT.AddMinutes(1);
            UpdateTimer();
        }
    }

    void UpdateTimer()
    {
        Timer.text = DT.ToString("dddd,MMMM dd yyyy hh:mm tt ", CultureInfo.InvariantCulture);

        // Fires only on the exact 17:00 minute, which TimePass reaches from 16:59 before its Hour
        // check stops further ticks.
        if (DT.Hour == 17 && DT.Minute == 0)
        {
            var notif = Instantiate(Notification);
            notif.GetComponentInChildren<Text>().text = "Time To Leave!";
            notif.transform.SetParent(transform.parent);
            notif.SetActive(true);

            AudioSource.PlayClipAtPoint(CuckooEffect, Camera.main.transform.position);
            // With no argument this cancels every pending Invoke on this behaviour, including
            // TimePass, so the clock stays stopped until StartTime or Start2XTime.
            CancelInvoke();
            OvalOfficeController.OOC.ExitArrow.SetActive(true);
        }
    }
    public void StopTime()
    {
        CancelInvoke();
    }

    public void StartTime()
    {
        // Cancels first so that repeating TimePass calls never stack and add speed.
        CancelInvoke();
        InvokeRepeating("TimePass", 0.25f, 0.25f);
    }

    public void Start2XTime()
    {
        CancelInvoke();
        // Twice the tick rate, so one game minute passes every 0.125 seconds.
        InvokeRepeating("TimePass", 0.125f, 0.125f);
    }

    void OnApplicationQuit()
    {
        OvalOfficeController.OOC.SaveStats();
        File.WriteAllText(Application.persistentDataPath + "/CurrentTime", DT.ToBinary().ToString());
    }

    void OnApplicationPause()
    {
        OvalOfficeController.OOC.SaveStats();
        File.WriteAllText(Application.persistentDataPath + "/CurrentTime", DT.ToBinary().ToString());
    }

    public void NextDay()
    {
        // Friday, Saturday and Sunday all hand off to the weekend screen, so a working day moves
        // forward only from Monday to Thursday.
        if  (DT.DayOfWeek != DayOfWeek.Friday && DT.DayOfWeek != DayOfWeek.Saturday && DT.DayOfWeek != DayOfWeek.Sunday)
        {
            DT = DT.AddDays(1);
            OvalOfficeController.OOC.day++;
            // Resets the clock to 09:00 with the year forced to 2017. For example, Tuesday 17:00
            // becomes Wednesday 09:00.
            DT = new DateTime(2017, DT.Month, DT.Day, 9,0,0,CultureInfo.InvariantCulture.Calendar);
            File.WriteAllText(Application.persistentDataPath + "/CurrentTime", DT.ToBinary().ToString());
            OvalOfficeController.OOC.IncreaseHealth(10);
            // Removes 75% of the current stress, so 40 drops to 10.
            OvalOfficeController.OOC.DecreaseStress(OvalOfficeController.OOC.Stress * 0.75f);
        }
        else
        {
            OvalOfficeController.OOC.SpawnWeekend();
        }
    }

    /// <summary>
    /// Recurses one day at a time and counts each day in day. From Friday, three calls pass through
    /// Saturday and Sunday to Monday, so day grows by 3. Starting on a Monday runs seven days
    /// ahead.
    /// </summary>
    public void WaitTillMonday()
    {
        DT = DT.AddDays(1);
        OvalOfficeController.OOC.day++;
        if (DT.DayOfWeek == DayOfWeek.Monday)
        {
            DT = new DateTime(2017, DT.Month, DT.Day, 9, 0, 0, CultureInfo.InvariantCulture.Calendar);
            File.WriteAllText(Application.persistentDataPath + "/CurrentTime", DT.ToBinary().ToString());
        }
        else
        {
            WaitTillMonday();
        }
    }
}
