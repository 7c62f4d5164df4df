/*
 * Drives the advisor dialog. It shows a random praise or firing line with its sound clip, then
 * hides or destroys itself, and it applies the weekend choices to the OvalOfficeController.OOC
 * stats. Each weekend option changes health, stress and in some cases approval, then calls
 * WaitTillMonday and finally ToggleIsClickable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdvisorTalk : MonoBehaviour
{

    public List<string> Praises = new List<string>();
    public List<string> FiredResponses = new List<string>();
    public Image AdvisorIcon;
    public Text AdvisorName;
    public Text AdvisorText;
    public AudioClip YoureFired;
    public AudioClip Fantastic;
    

    public void OnPraise(){
        // Random.Range with int bounds excludes the upper bound, so every index in the list can be
        // picked; an empty list makes the indexer throw.
        AdvisorText.text = Praises[UnityEngine.Random.Range(0,Praises.Count)];
        AudioSource.PlayClipAtPoint(Fantastic,Camera.main.transform.position);
    }
    public void OnFired(){
        AdvisorText.text = FiredResponses[UnityEngine.Random.Range(0,FiredResponses.Count)];
        AudioSource.PlayClipAtPoint(YoureFired,Camera.main.transform.position);
    }
    /// <summary>
    /// Only deactivates the panel, so it can be shown again, whereas destroy removes it for good.
    /// </summary>
    public void OnOkThanks()
    {
        gameObject.SetActive(false);
    }
    public void destroy()
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// Eating lowers both health (by 2) and stress (by 20) and does not advance time.
    /// </summary>
    public void EatFood(){
        OvalOfficeController.OOC.DecreaseHealth(2);
        OvalOfficeController.OOC.DecreaseStress(20f);
    }
    /// <summary>
    /// The costliest rest option: approval drops by 1, health rises by 100 and stress falls by 100.
    /// Compare 50/70 for RelaxAtWhiteHouse, which leaves approval alone.
    /// </summary>
    public void MarALago(){
        OvalOfficeController.OOC.DecreaseApprovalRating(1);
        OvalOfficeController.OOC.IncreaseHealth(100f);
        OvalOfficeController.OOC.DecreaseStress(100f);
        OvalOfficeController.OOC.TimeManager.WaitTillMonday();
        OvalOfficeController.OOC.ToggleIsClickable();
    }
    public void RelaxAtWhiteHouse(){
        OvalOfficeController.OOC.IncreaseHealth(50f);
        OvalOfficeController.OOC.DecreaseStress(70f);
        OvalOfficeController.OOC.TimeManager.WaitTillMonday();
        OvalOfficeController.OOC.ToggleIsClickable();
    }
    /// <summary>
    /// Trades health (−10) and stress (+30) for +5 approval.
    /// </summary>
    public void WorkThroughWeekend(){
        OvalOfficeController.OOC.IncreaseApprovalRating(5);
        OvalOfficeController.OOC.DecreaseHealth(10f);
        OvalOfficeController.OOC.IncreaseStress(30f);
        OvalOfficeController.OOC.TimeManager.WaitTillMonday();
        OvalOfficeController.OOC.ToggleIsClickable();
    }
}
