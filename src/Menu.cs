/*
 * Drives the main menu. Start asks AdsController for both banner sets, then shows only the menu
 * banners. When a saved CurrentTime file exists, it enables Continue, disables New and shows the
 * Intro object. NewGame writes a fixed starting time and opens the intro, while Continue and Intro
 * hide the banners and load their scenes. Update swings physics gravity back and forth.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public Button New, Continue;
    public GameObject Intro;
    public GameObject Notification;
    float x;
    // Start is called before the first frame update
    void Start()
    {
        AdsController._AdsController.RequesMenuBanners();
        AdsController._AdsController.RequestComputerBanners();
        AdsController._AdsController.HideComputerBanners();
        AdsController._AdsController.ShowMenuBanners();
        // The CurrentTime file marks a game in progress. RussiaEscape deletes it, which turns New
        // back on.
        if (File.Exists(Application.persistentDataPath + "/CurrentTime"))
        {
            Continue.interactable = true;
            New.interactable = false;
            Intro.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        x += Time.deltaTime;
        // Gravity follows a sine wave between -10 and +10 on y and z, with a period of 2π (about
        // 6.28) seconds.
        var gravity = Mathf.Sin(x) * 10;
        Physics.gravity = new Vector3(0, gravity, gravity);
    }

    public void NewGame()
    {
        // Noon on a fixed day. The file holds DateTime.ToBinary text, the form Manager.Start
        // parses.
        DateTime startDay = new DateTime(2017, 1, 20, 12, 0, 0, CultureInfo.InvariantCulture.Calendar);
        File.WriteAllText(Application.persistentDataPath + "/CurrentTime", startDay.ToBinary().ToString());
        AdsController._AdsController.HideMenuBanners();
        SceneManager.LoadScene("Intro");
    }

    public void OnContinue()
    {
        AdsController._AdsController.HideMenuBanners();
        SceneManager.LoadScene("Main2");
    }
    
    public void OnIntro()
    {
        AdsController._AdsController.HideMenuBanners();
        SceneManager.LoadScene("Intro");
    }
    public void OnShare()
    {
    }

}
