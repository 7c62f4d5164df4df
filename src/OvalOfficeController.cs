/*
 * Runs the office scene. It exposes the scene instance through static OOC, which Manager, Phone
 * and Stereo call. Start loads five stats from the Stats file or creates defaults, then drains
 * health every 10 seconds. Click handlers open overlays, and isClickable acts as a lock: opening
 * one sets it false and closing it toggles it back. Stat changes feed into each other: zero health
 * costs approval, and zero approval saves and loads RussiaEscape. SaveStats writes the same line
 * order that Start reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OvalOfficeController : MonoBehaviour
{
    /// <summary>
    /// Start replaces this with the scene instance. Other scripts reach the live controller through
    /// OOC, so calls made before Start runs go to the placeholder object.
    /// </summary>
    public static OvalOfficeController OOC = new OvalOfficeController();
    public GameObject Advisors;
    public GameObject AdvisorTalk;
    public GameObject TakeAction;
    public GameObject Notification;
    public GameObject Weekend;
    public AudioSource AS;
    public AudioClip FakeNews;
    public AudioClip Steam;
    public AudioClip ServantBell;
    public List<AudioClip> Trumpisms = new List<AudioClip>();
    public AudioClip ClockMoveScrape;
    
    /// <summary>
    /// True when no overlay is open. Handlers that open an overlay flip it to false, and closing
    /// the overlay flips it back. An unmatched toggle leaves the office locked or unlocked.
    /// </summary>
    public bool isClickable;
    public GameObject Computer;
    public GameObject Cellphone;
    public GameObject Gym;
    public GameObject Stereo;
    
    public float ApprovalRating;
    public float Score;
    public float Health;
    public float Stress;
    public GameObject Phone;
    public GameObject CurObj;
    public GameObject Servant;
    
    public Text TVText;
    public List<Sprite> TVSprites = new List<Sprite>();
    public List<string> TVStrings = new List<string>();
    public ParticleSystem AngerClouds;
    /// <summary>
    /// Counts the presses left on the forbidden button before the game ends.
    /// </summary>
    int RussiaCounter;
    public Image HealthBar;
    /// <summary>
    /// Position in the TV cycle. 0 means off, and 1 to TVSprites.Count select a channel.
    /// </summary>
    int TVindex;
    public Image TVimage;
    public Manager TimeManager;
    public int day;
    public GameObject ExitArrow;
    // Start is called before the first frame update
    void Start()
    {
        AdsController._AdsController.RequestInterstitial();
        OOC = this;
        isClickable = true;
        // Needs at least seven clips in Trumpisms.
        AS.clip = Trumpisms[6];
        AS.Play();
        TVindex = 0;
        string path = Path.Combine(Application.persistentDataPath, "Stats");
        if (File.Exists(path))
        {
            // Line order is approval, score, health, stress, day, matching SaveStats.
            var lines = File.ReadAllLines(path);
            ApprovalRating = float.Parse(lines[0]);
            Score = float.Parse(lines[1]);
            Health = float.Parse(lines[2]);
            Stress = float.Parse(lines[3]);
            day = int.Parse(lines[4]);
        }
        else
        {
            File.WriteAllLines(path, new string[] { "50", "0", "100", "0", "1" });
            ApprovalRating = 50;
            Score = 0;
            Health = 100;
            Stress = 0;
            day = 1;
        }
        RussiaCounter = 2;
        // Every 10 seconds, TrumpHeatlhUpdate adds score and stress and drains health.
        InvokeRepeating("TrumpHeatlhUpdate", 10, 10);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SaveStats()
    {
        // Order must stay in step with the reads in Start.
        string[] f = new string[] { ApprovalRating.ToString(), Score.ToString(), Health.ToString(), Stress.ToString(), day.ToString() };
        string path = Path.Combine(Application.persistentDataPath, "Stats");
        File.WriteAllLines(path, f);
    }

    public void OnAdvisorClick(int i)
    {
        if (isClickable)
        {
            DecreaseStress(0.1f);
            this.AdvisorTalk.GetComponent<AdvisorTalk>().AdvisorIcon.sprite = Advisors.transform.GetChild(i).GetComponent<Image>().sprite;
            this.AdvisorTalk.GetComponent<AdvisorTalk>().AdvisorName.text = Advisors.transform.GetChild(i).name;
            // The integer Range excludes its upper bound, so j is always a valid index into
            // NewsToReport.
            int j = UnityEngine.Random.Range(0, Advisors.transform.GetChild(i).GetComponent<AdvisorTexts>().NewsToReport.Count);
            this.AdvisorTalk.GetComponent<AdvisorTalk>().AdvisorText.text = Advisors.transform.GetChild(i).GetComponent<AdvisorTexts>().NewsToReport[j];
            this.AdvisorTalk.GetComponent<AdvisorTalk>().Praises = Advisors.transform.GetChild(i).GetComponent<AdvisorTexts>().PraiseResponses;
            this.AdvisorTalk.GetComponent<AdvisorTalk>().FiredResponses = Advisors.transform.GetChild(i).GetComponent<AdvisorTexts>().FiredResponses;
            this.AdvisorTalk.SetActive(true);
        }
    }

    public void ToggleIsClickable()
    {
        isClickable = !isClickable;
    }

    public void PlayTrumpQuote()
    {
        AS.clip = Trumpisms[UnityEngine.Random.Range(0, Trumpisms.Count)];
        AS.Play();
        // When the office is free, a TakeAction panel opens and the office locks. When it is
        // locked, the current object is destroyed and the office unlocks. The same call opens and
        // closes the panel.
        if (isClickable)
        {
            if (!TakeAction.activeInHierarchy)
            {
                CurObj = Instantiate(TakeAction);
                ToggleIsClickable();
            }
        }
        else
        {
            if (CurObj != null)
            {
                Destroy(CurObj);
                ToggleIsClickable();
            }
        }
    }

    public void IncreaseHealth(float f)
    {
        this.Health += f;
        // The bar fills with lost health, so Health 70 gives 0.3. The fill is computed before the
        // clamp below.
        HealthBar.fillAmount = (100 - Health) / 100;
        if (Health > 100)
        {
            Health = 100;
        }
    }

    public void DecreaseHealth(float f)
    {
        this.Health -= f;
        HealthBar.fillAmount = (100 - Health) / 100;
        // Reaching zero health costs 5 approval, restores full health and halves stress.
        if (Health <= 0)
        {
            DecreaseApprovalRating(5);
            Health = 100;
            HealthBar.fillAmount = (100 - Health) / 100;
            DecreaseStress(Stress / 2);
        }
    }

    public void IncreaseStress(float f)
    {
        this.Stress += f;
        if (Stress > 100)
        {
            Stress = 100;
        }
    }
    public void DecreaseStress(float f)
    {
        this.Stress -= f;
        if (Stress <= 0)
        {
            Stress = 0;
        }
    }
    public void IncreaseApprovalRating(float f)
    {
        this.ApprovalRating += f;
        if (ApprovalRating >= 100)
        {
            ApprovalRating = 100;
        }
    }
    public void DecreaseApprovalRating(float f)
    {
        this.ApprovalRating -= f;
        // Zero approval ends the game. Stats are saved first so that RussiaEscape can compute the
        // final score.
        if (ApprovalRating <= 0)
        {
            SaveStats();
            SceneManager.LoadScene("RussiaEscape");
        }
    }

    public void OnNewspaper()
    {
        if (isClickable)
        {
            AS.clip = FakeNews;
            AS.Play();
            var notif = Instantiate(Notification);
            notif.GetComponentInChildren<Text>().text = "Trump doesn't read";
            notif.transform.SetParent(transform.parent);
            notif.SetActive(true);
            IncreaseStress(1);
        }
    }

    public void OnExitSign()
    {
        if (isClickable)
        {
            Debug.Log(Camera.main.GetComponent<Manager>().DT.Hour + ":" + Camera.main.GetComponent<Manager>().DT.Minute);
            // Reads the clock from the Manager on the main camera, not from TimeManager.
            if (Camera.main.GetComponent<Manager>().DT.Hour < 17)
            {
                var notif = Instantiate(Notification);
                notif.GetComponentInChildren<Text>().text = "It's not 5PM yet";
                notif.transform.SetParent(transform.parent);
                notif.SetActive(true);
                IncreaseStress(1);
            }
            else
            {
                ExitArrow.SetActive(false);
                AdsController._AdsController.ShoWInterstitial();
                // NextDay resets the clock to 09:00, or opens the weekend screen. TimePass then
                // adds one minute to 09:01 and refreshes the display. On the weekend path the hour
                // is still 17, so TimePass changes nothing.
                Camera.main.GetComponent<Manager>().NextDay();
                Camera.main.GetComponent<Manager>().TimePass();
            }
        }
    }

    public void BootComputer()
    {
        if (isClickable)
        {
            // Using the computer doubles the clock speed.
            TimeManager.Start2XTime();
            Instantiate(Computer).SetActive(true);
            AngerClouds.Clear();
            AngerClouds.Stop();
        }
    }

    public void OnPhone()
    {
        if (isClickable)
        {
            ToggleIsClickable();
            CurObj = Instantiate(Phone);
        }
        else
        {
            // Instantiate names clones after the prefab, for example "Phone(Clone)", so this check
            // closes only a phone the office opened.
            if (CurObj != null && CurObj.name.Contains("Phone"))
            {
                Destroy(CurObj);
                ToggleIsClickable();
            }
        }
    }

    public void OnStereo()
    {
        if (isClickable)
        {
            ToggleIsClickable();
            CurObj = Instantiate(Stereo);
        }
        else
        {
            if (CurObj != null && CurObj.name.Contains("Stereo"))
            {
                Destroy(CurObj);
                ToggleIsClickable();
            }
        }
    }

    public void OnCellphone()
    {
        if (isClickable)
        {
            Instantiate(Cellphone).SetActive(true);
            AngerClouds.Clear();
            AngerClouds.Stop();
        }
    }

    public void CycleTelevision()
    {
        TVindex += 1;
        // With three sprites, presses 1 to 3 show channels and press 4 gives 4 % 4 == 0, which
        // turns the TV off. TVStrings needs at least as many entries as TVSprites.
        if (TVindex % (TVSprites.Count+1) != 0)
        {
            // Only switching the TV on doubles the clock speed and adds 20 stress.
            if (TVindex == 1)
            {
                TimeManager.Start2XTime();
                IncreaseStress(20);
            }
            TVimage.sprite = TVSprites[TVindex - 1];
            TVText.text = TVStrings[TVindex - 1];
            TVimage.gameObject.SetActive(true);
            // The first two channels restart the anger clouds and the steam sound.
            if (TVindex > 0 && TVindex < 3)
            {
                AngerClouds.Stop();
                AngerClouds.Clear();
                AngerClouds.Play();

                AS.clip = Steam;
                AS.Play();
            }
        }
        else
        {
            DecreaseStress(5);
            TVimage.gameObject.SetActive(false);
            TVindex = 0;
            // Turning the TV off brings back normal clock speed and removes 5 stress.
            TimeManager.StartTime();
        }
    }

    public void OnBell()
    {
        if (isClickable)
        {
            ToggleIsClickable();
            Instantiate(Servant);
        }
    }

    public void OnGym()
    {
        // Toggles without checking isClickable, so it relies on the TakeAction panel having set
        // the lock.
        ToggleIsClickable();
        TakeAction.SetActive(false);
        Instantiate(Gym);
    }
    
    public void OnShare()
    {
    }

    public void OnRussiaButton()
    {
        var notif = Instantiate(Notification);
        notif.GetComponentInChildren<Text>().text = "DO NOT PUSH!";
        notif.transform.SetParent(transform.parent);
        notif.SetActive(true);
        RussiaCounter--;
        // With a starting value of 2, the second press saves the stats and ends the game.
        if (RussiaCounter == 0)
        {
            SaveStats();
            SceneManager.LoadScene("RussiaEscape");
        }
    }

    void TrumpHeatlhUpdate()
    {
        // Mathf.Log is the natural log. At approval 50, score grows by ln 51 ≈ 3.93 per tick.
        Score += Mathf.Log(ApprovalRating+1);
        // Stress grows faster as it rises. At 20 stress, the tick adds 13 to reach 33, then health
        // drops by 3.3.
        IncreaseStress((Stress*0.15f)+10);
        DecreaseHealth((Stress/10));
    }

    public void SpawnWeekend()
    {
        if (isClickable)
        {
            ToggleIsClickable();
            Instantiate(Weekend);
        }
    }
    public void PlayClockScrapeSound()
    {
        AudioSource.PlayClipAtPoint(ClockMoveScrape, Camera.main.transform.position);
    }
    public void OnEnterMinigolf()
    {
        SaveStats();
        SceneManager.LoadScene("Minigolf");
    }
}
