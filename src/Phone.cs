/*
 * Runs the phone overlay, which the office creates on demand. Start moves it under the tagged
 * Canvas at a fixed position and scale. OnCall swaps the contact list for the call view and fills
 * it from the chosen contact's AdvisorTexts. OnReturn destroys the overlay and releases the
 * office's click lock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Phone : MonoBehaviour
{
    public List<GameObject> Contacts = new List<GameObject>();
    public Image PersonCalled;
    public GameObject Call, Main;
    public Text TrumpText, PersonResponse;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged "Canvas" in the scene, or FindGameObjectWithTag returns null.
        transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
        transform.localPosition = new Vector3 (0, 68, 0);
        transform.localScale = new Vector3(3.2116f, 2.48f, 1.9557f);
    }

    public void OnCall(int i)
    {
        Main.SetActive(false);
        Call.SetActive(true);
        // The contact's portrait is taken from its second child, so each contact needs at least
        // two children.
        PersonCalled.sprite = Contacts[i].transform.GetChild(1).GetComponent<Image>().sprite;
        TrumpText.text = Contacts[i].GetComponent<AdvisorTexts>().NewsToReport[0];
        // Only the first news and praise entries are used, so each contact needs at least one of
        // each.
        PersonResponse.text = Contacts[i].GetComponent<AdvisorTexts>().PraiseResponses[0];
    }

    public void OnReturn()
    {
        Destroy(this.gameObject);
        // Undoes the ToggleIsClickable call from OnPhone.
        OvalOfficeController.OOC.ToggleIsClickable();
    }
}
