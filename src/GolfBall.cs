/*
 * Resets the golf ball to its spawn point whenever it falls below y 0. It checks once a second
 * while the ball is outside the hole trigger and reports entry and exit through GLC.In.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GolfBall : MonoBehaviour
{
    public GolfLevelControls GLC;
    // Start is called before the first frame update

    Vector3 StartPos;
    public  AudioClip BallGoInAC;

    void Start()
    {
        StartPos = transform.position;
        InvokeRepeating("IsOutofBounds",0f,1f);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// CancelInvoke stops the out-of-bounds polling while the ball sits in the hole.
    /// </summary>
    void OnTriggerEnter(){
        CancelInvoke();
        GLC.In = true;
        AudioSource.PlayClipAtPoint(BallGoInAC,Camera.main.transform.position);
        
    }
    void OnTriggerExit(){

    InvokeRepeating("IsOutofBounds",0f,1f);
        GLC.In = false;
    }
    /// <summary>
    /// Velocity is zeroed before and after the teleport, so the ball restarts at rest.
    /// </summary>
    void IsOutofBounds(){
        if(transform.position.y < 0f){
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            transform.position = StartPos;
            GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }
}
