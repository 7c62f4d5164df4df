/*
 * Places its object under the Canvas at the inspector-set LP and LS, at sibling index 1. It spawns
 * prefabs from GameObjects by index and forwards clickability toggles to OvalOfficeController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Handle : MonoBehaviour
{
    public List<GameObject> GameObjects = new List<GameObject>();
    public Vector3 LP;
    public Vector3 LS;
    // Start is called before the first frame update
    void Start()
    {
        
        this.gameObject.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
        this.gameObject.transform.localPosition = LP;
        this.gameObject.transform.localScale =LS;
        this.gameObject.transform.SetSiblingIndex(1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ToggleIsClicable(){
        OvalOfficeController.OOC.ToggleIsClickable();
        
    }
    /// <summary>
    /// Instantiates with no parent; the index must be within GameObjects.
    /// </summary>
    public void CreateObject(int i){
        Instantiate(GameObjects[i]);
    }
    
}
