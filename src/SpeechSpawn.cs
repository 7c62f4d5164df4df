/*
 * Runs one floating speech option on the conference screen. Start parents it to Conf, places it at
 * a random height and adds a click listener. It also gives it a leftward drift and schedules its
 * removal after 15 seconds. Clicking it passes its index i to Conf.AddToSpeech and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeechSpawn : MonoBehaviour
{
    public conference Conf;
    public int i;
    // Start is called before the first frame update
    void Start()
    {
        transform.SetParent(Conf.transform);
        transform.localPosition = new Vector3(255, Random.Range(-150f, 120f), 0);
        transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        GetComponent<Button>().onClick.AddListener(Say);
        // The integer Range excludes its upper bound, so the x speed is -2 or -1, a leftward
        // drift.
        GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-2, 0), 0, 0);
        Invoke("Kill", 15);
    }

    public void Say()
    {
        // Cancels the pending Kill before the clicked option removes itself.
        CancelInvoke();
        Conf.AddToSpeech(i);
        Destroy(gameObject);
    }

    public void Kill()
    {
        Destroy(gameObject);
    }
}
