using UnityEngine;

/// <summary>
/// Empty MonoBehaviour; its Start and Update do nothing and its two string fields are never read
/// here.
/// </summary>
public class readme : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    string keystorePassword="<KEYSTORE_PASSWORD>";
    string aliaspw="<KEY_ALIAS_PASSWORD>";

}
