/*
 * Makes the Light blink endlessly: 0.1 s at intensity 8, then dark for a random 0–0.5 s.
 */
using UnityEngine;


public class Flash : MonoBehaviour
{
    void Start()
    {
        float Dt = UnityEngine.Random.Range(0f,0.5f);
        Invoke("FlashOn",Dt);
    }
    void FlashOn(){
        GetComponent<Light>().intensity = 8;
        Invoke("FlashOff",0.1f);
    }
    void FlashOff(){
        GetComponent<Light>().intensity = 0;
        float Dt = UnityEngine.Random.Range(0f,0.5f);
        Invoke("FlashOn",Dt);
    }
}
