using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds advisor text lists only; its Start and Update are empty.
/// </summary>
public class AdvisorTexts : MonoBehaviour
{
    public List<string> NewsToReport = new List<string>();
    public List<string> PraiseResponses = new List<string>();
    public List<string> FiredResponses = new List<string>();
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
