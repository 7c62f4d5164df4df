using UnityEngine;
using UnityEngine.UI;

public class ComputerController : MonoBehaviour
{
    public GameObject Handle;   //Phone handle

    public Text ApprovalText;   //"Approval Rating" text
    public GameObject Twitter;  //Twitter app
    public GameObject MainScreen;   //Main phone screen
    public InputField TwitterText;  //Text message in twitter app
    public GameObject CNN;  //CNN news pop up

    public GameObject Nuke; //Nuke app
    public Text LaunchCode; //Nuke code

    public GameObject Emails; //Emails app

    public AudioClip NuclearSiren;

    void Start()
    {
        GetComponent<AudioSource>().Play();
        // Takes over the object tagged "Active" and then claims the tag, so only one screen is
        // shown at a time. Handle must be found before line 30, or this object would find itself.
        Handle = GameObject.FindGameObjectWithTag("Active");
        Handle.SetActive(false);
        gameObject.tag = "Active";
        transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
        transform.localPosition = new Vector3(0.0f, -15.0f, 0.0f);
        transform.localScale = new Vector3(1.1434f, 2.035261f, 1.048688f);
        // Sibling index 1 draws the screen above the first canvas child and below the later ones.
        transform.SetSiblingIndex(1);
        AdsController._AdsController.ShowComputerBanners();
        if (gameObject.name.Contains("Cellphone")) {
            AdsController._AdsController.Cellphone();
        }
        else {
            ApprovalText.text = "Approval Rating\n%" + OvalOfficeController.OOC.ApprovalRating;
        }
        // Starts the survival tick five seconds after opening, then repeats every five seconds
        // while this screen exists.
        InvokeRepeating("TrumpHeatlhUpdate", 5.0f, 5.0f);
    }

    //Computers disable when they are "off" therefor each time they are turned on, the text input is reset
    private void OnEnable() {
        TwitterText.text = "";
        if (gameObject.name.Contains("Cellphone")) {
            AdsController._AdsController.Cellphone();
        }
    }

    //Toggling Twitter
    public void OnTwitter() {
        Twitter.SetActive(!Twitter.activeInHierarchy);
        GetComponent<AudioSource>().Stop();
    }

    //Tweeting
    public void OnTweet() {
        //Tweets may not be empty
        if (TwitterText.text.Length != 0) {
            OnTwitter();
            Instantiate(CNN);
            //Tweeting relieves stress but decreases approval rating
            OvalOfficeController.OOC.DecreaseStress(10.0f);
            OvalOfficeController.OOC.ApprovalRating--;
            ApprovalText.text = "Approval Rating\n%" + OvalOfficeController.OOC.ApprovalRating;
        }
    }

    //Shutting down the computer screen
    public void OnShutdown()
    {
        AdsController._AdsController.HideComputerBanners();
        // OnDestroy below brings back the handle and restarts time, so closing the screen resumes
        // the game.
        Destroy(gameObject); //Block out computer screens
        AdsController._AdsController.ShoWInterstitial();
    }

    //Starting time when computer is shut down
    void OnDestroy() {
        // Handle comes from Start, so this expects Start to have run before the screen is
        // destroyed.
        Handle.SetActive(true);
        OvalOfficeController.OOC.TimeManager.StartTime();
    }

    //Toggle the Nuke
    public void OnNuke() {
        Nuke.SetActive(!Nuke.activeInHierarchy);
        if (Nuke.activeInHierarchy) {
            GetComponent<AudioSource>().clip = NuclearSiren;
            GetComponent<AudioSource>().Play();
        }else GetComponent<AudioSource>().Stop();
    }

    //Clear the Nuke code
    public void OnClearNukeCode() {
        LaunchCode.text = "";
    }

    //Enter the Nuke Code
    public void OnNukeEnter() {
        LaunchCode.text = "You were actually never given the launch codes";
    }

    //Clear the Nuke Code
    public void OnNukeClear() {
        LaunchCode.text = "";
    }

    //Add text to the Nuke Code
    public void AddToNukeCode(string s) {
        LaunchCode.text += s;
    }

    //Toggle the emails
    public void OnEmails() {
        Emails.SetActive(!Emails.activeInHierarchy);
        GetComponent<AudioSource>().Stop();
    }

    //Give Score just for surviving

    private void TrumpHeatlhUpdate()
    {
        // Score grows with the natural log of approval, e.g. 100 adds about 4.6 per tick. An
        // approval of 1 adds 0, and below 1 the result is negative or not a number.
        OvalOfficeController.OOC.Score += Mathf.Log(OvalOfficeController.OOC.ApprovalRating);
        // Stress grows by 10% plus 1 each tick, so 50 becomes 56.
        OvalOfficeController.OOC.IncreaseStress((OvalOfficeController.OOC.Stress * 0.1f) + 1);
        // Health falls by a tenth of the stress just raised, e.g. 5.6 at stress 56.
        OvalOfficeController.OOC.DecreaseHealth(OvalOfficeController.OOC.Stress / 10.0f);
    }
}
