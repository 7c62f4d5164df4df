/*
 * Holds the golf course prefabs and spawns, restarts or removes the current one. It also returns
 * to the "Main2" scene and sets standard gravity on Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GolfManager : MonoBehaviour
{
    public List<GameObject> Courses = new List<GameObject>();

    int CurrentCourse;

    GameObject CurrentCourseGO;
    public GameObject InGameMenu;

    public AudioClip Again;

    public Animator ToastAnim;
    public TextMeshProUGUI Wtf;
    // Start is called before the first frame update
    void Start()
    {
        Physics.gravity = new Vector3(0,-9.81f,0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Remembers the index so Retry can rebuild the same course; an index outside Courses throws.
    /// </summary>
    public void SpawnCourse(int i){
        CurrentCourse = i;
        CurrentCourseGO = Instantiate(Courses[i]);

    }
    public void DestroyCourse(){
        Destroy(CurrentCourseGO);
    }
    /// <summary>
    /// Replaces the course with a fresh copy, which also resets the stroke count held in its
    /// GolfLevelControls.
    /// </summary>
    public void Retry(){
        Destroy(CurrentCourseGO);
        CurrentCourseGO = Instantiate(Courses[CurrentCourse]);
        AudioSource.PlayClipAtPoint(Again,Camera.main.transform.position);
    }
    public void ReturnToOffice(){
        SceneManager.LoadScene("Main2");
    }

}
