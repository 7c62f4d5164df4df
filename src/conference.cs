/*
 * Runs the press-conference speech game. A clickable term button is spawned every 0.5 s, and
 * clicked terms are appended to the speech, with "! " after every third term. After ten terms the
 * end button appears. FinishSpeech works in two stages: the first press shows the archived text,
 * and the second applies the stat effects and restores the office.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class conference : MonoBehaviour
{
    public GameObject Handle;
    public List<string> Terms = new List<string>();
    public string TotalSpeech;
    public Text TotalSpeechText;
    public Text DocumentText;
    public Text FinishSpeechButtonText;
    public Button TextButton;
    public GameObject EndSpeech;
    public GameObject Archives;
    public GameObject room;
 
    int counter = 0;
    bool isFinished;
    AudioSource Radio;
    private void Start() {
        Radio = Camera.main.GetComponent<AudioSource>();
        Radio.Pause();
        InvokeRepeating("ProduceText",0.00f,0.50f);
        Handle =GameObject.FindGameObjectWithTag("Active");
        Handle.SetActive(false);
    }

    private void Update() {
        
    }

    public void ProduceText(){
        // Each button is a clone of the TextButton template and carries its term index in
        // SpeechSpawn.i.
        Button TermButton = Instantiate(TextButton);
        int i = UnityEngine.Random.Range(0,Terms.Count);
        TermButton.GetComponent<SpeechSpawn>().i = i;
        TermButton.GetComponentInChildren<Text>().text = Terms[i];
        TermButton.gameObject.SetActive(true);
    }
    /// <summary>
    /// counter rises before the checks, so "! " goes in after terms 3, 6 and 9, and EndSpeech
    /// appears on the tenth term.
    /// </summary>
    public void AddToSpeech(int i){
        if(!isFinished){
            TotalSpeech+=Terms[i];
            TotalSpeechText.text = TotalSpeech;
            counter++;
        }
        if(counter%3==0){
            // Trim strips whitespace at both ends before the exclamation is appended.
            TotalSpeech = TotalSpeech.Trim();
            TotalSpeech+="! ";
            TotalSpeechText.text = TotalSpeech;
        }
        if(counter>9) EndSpeech.SetActive(true);
    }
    /// <summary>
    /// The room's active state tells the stages apart: while it is visible, the first press stops
    /// spawning, freezes the speech and clears every "SpeechElement" object.
    /// </summary>
    public void FinishSpeech(){
        if(room.activeInHierarchy == true){
            CancelInvoke();
            isFinished = true;
            room.SetActive(false);
            Archives.SetActive(true);
            DocumentText.text = TotalSpeech;
            FinishSpeechButtonText.text = "Return";
            GameObject[] SpeakerLines = GameObject.FindGameObjectsWithTag("SpeechElement");
            foreach(GameObject go in SpeakerLines){
                Destroy(go);
            }
        }else{
            // Passes 75% of current stress, for example 60 when stress is 80.
            OvalOfficeController.OOC.DecreaseStress(OvalOfficeController.OOC.Stress*.75f);//calm down
            OvalOfficeController.OOC.DecreaseApprovalRating(3f);
            Destroy(gameObject);
            AdsController._AdsController.ShoWInterstitial();
            Handle.SetActive(true);
            Radio.Play();
        }
    }
}
