/*
 * Handles the golf shot. Pressing the mouse anchors a line at the ball, dragging moves the line's
 * far end and tints it, and releasing applies a force from the drag. WaitUntilStopped then polls
 * the ball until it rests and either declares the win or allows the next shot. CanShoot and
 * MouseDown gate the three mouse phases so that input during a roll is ignored. A double Escape
 * opens the menu canvas, which Start hides, and destroys the course.
 */
using UnityEngine;
using TMPro;

public class GolfLevelControls : MonoBehaviour
{
    public Rigidbody BallRB;
    
    
    Vector3 MouseInit;
    public bool  In;
    public bool CanShoot;
    public bool MouseDown;
    public TextMeshPro StrokeCounter;
    public TextMeshPro YouWinText;
    
    int Strokes;

    public AudioClip Fantastic;
    public LineRenderer LR;
    public GameObject CanvasGO;
    public AudioClip SwingAC;

    bool EscPushed;
    // Start is called before the first frame update
    void Start()
    {
        // The canvas is found by tag and hidden during play; ShowMenu and EscapePushed re-enable
        // it.
        CanvasGO = GameObject.FindGameObjectWithTag("Canvas");
        CanShoot = true;
        MouseDown = false;
        LR.positionCount = 2;
        LR.material = new Material(Shader.Find("Mobile/Particles/Additive"));

        LR.gameObject.SetActive(false);
        CanvasGO.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0) && CanShoot){
            LR.gameObject.SetActive(true);
            MouseInit = Input.mousePosition;
            Vector3 ballcenter =BallRB.transform.position;
            Debug.Log(ballcenter);
            // Raises the line slightly above the ball centre, by a twentieth of the ball's y
            // scale.
            ballcenter.y += BallRB.transform.localScale.y/20f;
            LR.SetPosition(0, ballcenter);
            LR.SetPosition(1, ballcenter);
            MouseDown = true;
        }
        if(Input.GetMouseButton(0) && CanShoot && MouseDown){
            Vector3 MouseCurrent = Input.mousePosition;
            Vector3 MouseDiff = MouseCurrent - MouseInit;

            // The ratio is drag length over a quarter of the screen width. With a 1000 px screen,
            // a 125 px drag gives (0.5, 0.5, 0) and a 250 px drag gives pure red.
            LR.startColor = new Color(Mathf.Abs(MouseDiff.magnitude/(Screen.width*.25f)),1-Mathf.Abs(MouseDiff.magnitude/(Screen.width*.25f)),0);
            LR.endColor = new Color(Mathf.Abs(MouseDiff.magnitude/(Screen.width*.25f)),1-Mathf.Abs(MouseDiff.magnitude/(Screen.width*.25f)),0);

            // Both points use depth 9 for ScreenToWorldPoint, so their difference is the drag
            // offset in world units at that distance.
            MouseCurrent.z = 9;
            MouseInit.z = 9;
            MouseCurrent = Camera.main.ScreenToWorldPoint(MouseCurrent) - Camera.main.ScreenToWorldPoint(MouseInit);
            MouseCurrent.y = BallRB.transform.position.y + BallRB.transform.localScale.y/20f;
            // Only endpoint 0 follows the drag; endpoint 1 stays at the ball position set on
            // press.
            LR.SetPosition(0, new Vector3(BallRB.transform.position.x + MouseCurrent.x,MouseCurrent.y, BallRB.transform.position.z + MouseCurrent.z));
        }
        if(Input.GetMouseButtonUp(0) && CanShoot && MouseDown){
            AudioSource.PlayClipAtPoint(SwingAC,Camera.main.transform.position);
            Strokes++;
            StrokeCounter.text = Strokes.ToString()+" Strokes";
            Vector3 MouseFin = Input.mousePosition;
            // Screen x maps to world x and screen y to world z, in raw pixels. A press at
            // (100,100) released at (160,20) pushes with (60, 0, −80).
            Vector3 Force = new Vector3(MouseFin.x-MouseInit.x,0,MouseFin.y-MouseInit.y);
            BallRB.AddForce(Force);
            CanShoot = false;
            // First check is 0.25 s later, so the ball has started moving before its speed is
            // tested.
            Invoke("WaitUntilStopped",0.25f);
            MouseDown = false;
        }
        if(Input.GetKeyDown(KeyCode.Escape)){
            Invoke("EscapePushed",0f);
        }
    }
    /// <summary>
    /// The first Escape arms a flag that EscAbort clears after 1 s, and a second Escape inside that
    /// window opens the menu and destroys the course.
    /// </summary>
    void EscapePushed(){
        if(EscPushed){
            CanvasGO.SetActive(true);
            CanvasGO.transform.GetChild(1).gameObject.SetActive(true);
            CanvasGO.GetComponent<GolfManager>().DestroyCourse();

        }else{
            Invoke("EscAbort",1f);
            EscPushed = true;
        }
    }
    void EscAbort(){
        EscPushed = false;
    }
    /// <summary>
    /// Re-schedules itself every 0.25 s until the speed drops below 0.075, then snaps the ball to
    /// rest.
    /// </summary>
    void WaitUntilStopped(){
        if(BallRB.velocity.magnitude < 0.075f){
                BallRB.velocity = Vector3.zero;
                if(In){
                    YouWinText.gameObject.SetActive(true);
                    AudioSource.PlayClipAtPoint(Fantastic,Camera.main.transform.position);
                    ShowMenu();
                    // Strokes counts shots since this component started, so the toast fires only
                    // when the first shot sinks the ball.
                    if(Strokes == 1){
                        CanvasGO.GetComponent<GolfManager>().ToastAnim.SetTrigger("Hole in One");
                    }
                }else{
                    // Collapses the aim line to the origin so the old shot is no longer drawn.
                    LR.SetPosition(0,Vector3.zero);
                    LR.SetPosition(1,Vector3.zero);
                    CanShoot = true;
                }
            }else{
                Invoke("WaitUntilStopped",0.25f);
            }
    }
    void isOutofBouds(){
        var Height = BallRB.transform.position.y;
    }
    void ShowMenu(){
        CanvasGO.SetActive(true);
        CanvasGO.GetComponent<GolfManager>().InGameMenu.SetActive(true);
    }
}
