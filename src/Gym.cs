/*
 * Runs both the gym and the Senate panels, choosing behaviour by the instance name. On Start it
 * pauses the radio, hides the "Active" object and takes over the tag, then places itself under the
 * Canvas with full energy. Repeating invokes drain and refill Energy, which also drives the bar's
 * fill and a red-to-green colour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Gym : MonoBehaviour
{
    public GameObject Handle;
    public Text RyanText;
    public float Energy;
    public Image EnergyImage;
    public GameObject Floor;
    public GameObject Outside;
    AudioSource Radio;
    #region Mono
    void Start()
    {
        Radio = Camera.main.GetComponent<AudioSource>();
        Radio.Pause();
        Handle = GameObject.FindGameObjectWithTag("Active");
        Handle.SetActive(false);
        gameObject.tag = "Active";

        this.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
        this.transform.localPosition = new Vector3(0f,8f,0f);
        this.transform.localScale = new Vector3(0.713f,0.92941f,1f);
        this.transform.SetSiblingIndex(1);
        Energy = 100;

        // Only the Senate clone starts draining energy on its own, at 1 point per 0.5 s.
        if(this.name == "Senate(Clone)") InvokeRepeating("OnPissOffSenate",0.0f,0.50f);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    #endregion

    /// <summary>
    /// CancelInvoke first stops any refill, so working out always restarts the drain from the
    /// current energy.
    /// </summary>
    public void onWorkout(string s){
        CancelInvoke();
        RyanText.text = "Yeah work out that "+s+"!";
        InvokeRepeating("Workout",0.005f,0.005f);
        
    }
    /// <summary>
    /// Destroy takes effect at frame end, so the following lines still run.
    /// </summary>
    public void OnReturn(){
        Destroy(gameObject);
        Handle.SetActive(true);
        AdsController._AdsController.ShoWInterstitial();
        Radio.Play();
    }
    /// <summary>
    /// Draining from 100 takes 100 ticks and adds 1.0 health in total. Colour goes from (0,1,0) at
    /// 100 to (0.5,0.5,0) at 50.
    /// </summary>
    void Workout(){
        Energy-=1f;
        EnergyImage.fillAmount = Energy/100;
        OvalOfficeController.OOC.IncreaseHealth(0.01f);
        EnergyImage.color = new Color(1- 1 * (Energy/100),1 * (Energy/100),0);

        if(Energy <=0){
            CancelInvoke();
            // Refill adds 0.5 per 0.05 s, so from 0 it takes 200 ticks to reach 100.
            InvokeRepeating("RestoreEnergy",0.05f,0.05f);
            RyanText.text = "You feel winded! You ought to rest.";
        }
    }
    void RestoreEnergy(){
        Energy+=0.5f;
        EnergyImage.fillAmount = Energy/100;
        EnergyImage.color = new Color(1- 1 * (Energy/100),1 * (Energy/100),0);
        if(Energy >= 100) CancelInvoke();
    }
    //Senate
    public void Legislate(string s){
        RyanText.text = s;
        OvalOfficeController.OOC.DecreaseStress(5f);
        // Each call adds another 0.25 s drain on top of those already running, so repeated bills
        // empty the bar faster.
        InvokeRepeating("OnPissOffSenate",0.0f,.25f);
        // Cancelling first means the chatter text returns 2 s after the last call, not the first.
        CancelInvoke("ReturnToChatter");
        Invoke("ReturnToChatter",2f);
        
    }
    void OnPissOffSenate(){
        Energy-=1f;
        EnergyImage.fillAmount = Energy/100;
        EnergyImage.color = new Color(1- 1 * (Energy/100),1 * (Energy/100),0);
        // When the bar is empty, all invokes stop, the floor view swaps for the outside view, and
        // approval drops by 2.
        if(Energy <=0){
            CancelInvoke();
            Floor.SetActive(false);
            Outside.SetActive(true);
            OvalOfficeController.OOC.DecreaseApprovalRating(2f);
        }
    }
    void ReturnToChatter(){
        RyanText.text = "*Idle chatter*";
    }
}
