/*
 * Runs the intro scene. SwitchTheme swaps the looping clip on AS, plays ImReallyRich once at the
 * camera and shows RF. Invoke chains then show Putin after 10 seconds and PlayButton after 10
 * more. A left click at any point shows PlayButton at once, and OnPlay loads the Main2 scene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IntroAnimationController : MonoBehaviour
{
    public AudioClip SovietTheme;
    public AudioClip ImReallyRich;
    public AudioSource AS;
    public GameObject RF;
    public GameObject Putin;
    public GameObject PlayButton;
    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Lets the player skip the timed reveal chain, which still keeps running after the skip.
        if (Input.GetMouseButtonDown(0))
        {
            PlayButtonActivate();
        }
    }

    private void SayImRich()
    {
        AudioSource.PlayClipAtPoint(ImReallyRich, Camera.main.transform.position);
    }

    private void SwitchTheme()
    {
        AS.clip = SovietTheme;
        SayImRich();
        AS.Play();
        RF.SetActive(true);
        // Invoke finds the method by its string name, so renaming ActivatePutin or
        // PlayButtonActivate quietly breaks the chain.
        Invoke("ActivatePutin", 10);
    }

    private void ActivatePutin()
    {
        Putin.SetActive(true);
        Invoke("PlayButtonActivate", 10);
    }

    private void PlayButtonActivate()
    {
        PlayButton.SetActive(true);
    }

    public void OnPlay()
    {
        SceneManager.LoadScene("Main2");
    }
}
