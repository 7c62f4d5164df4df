/*
 * Shows a news panel that takes over the screen. On Start it pauses the camera's audio, stops game
 * time, and hides the object tagged "Active" while taking that tag for itself. It then copies that
 * object's ComputerController tweet text and the Manager clock into its labels. OnDestroy undoes
 * each of these steps, so Start must have run before the panel is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class CNN : MonoBehaviour
{
    public GameObject Handle;
    public Text TrumpTweetText;
    public Text TimeStamp;
    public GameObject Twitter;
    public GameObject MainScreen;
    public GameObject CloseButton;
    AudioSource Radio;
     
 
    void Start()
    {
        Radio = Camera.main.GetComponent<AudioSource>();
        Radio.Pause();
        Camera.main.GetComponent<Manager>().StopTime();
        Handle =GameObject.FindGameObjectWithTag("Active");
        Handle.SetActive(false);
        gameObject.tag = "Active";
        this.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
        this.transform.localPosition = new Vector3(0f,-13.65f,0f);
        this.transform.localScale = new Vector3(1.1632f,2.02f,2.405784f);
        this.transform.SetSiblingIndex(1);
        // The hidden "Active" object must carry a ComputerController, or this line fails.
        TrumpTweetText.text = Handle.GetComponent<ComputerController>().TwitterText.text;
        // Format gives the abbreviated month, two-digit day, year and 12-hour time with AM/PM.
        TimeStamp.text = Camera.main.GetComponent<Manager>().DT.ToString("MMM dd yyyy hh:mm tt");
        AdsController._AdsController.HideComputerBanners();

        // Close appears after 10 seconds, or sooner on any left click, which Update handles.
        Invoke("EnableClose",10f);
        
    }
    public void EnableClose(){
        CloseButton.SetActive(true);
    }
    void Update()
    {
        if(Input.GetMouseButtonDown(0)){
            CloseButton.SetActive(true);
        }
    }
    public void OnShutdown(){
        Destroy(gameObject);
    }
    /// <summary>
    /// Runs on any destruction, not only on OnShutdown, so time, banners, the hidden object and the
    /// radio come back either way.
    /// </summary>
    private void OnDestroy() {
        Camera.main.GetComponent<Manager>().StartTime();
        AdsController._AdsController.ShowComputerBanners();
        Handle.SetActive(true);
        Radio.Play();
    }
}
