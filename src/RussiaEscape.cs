/*
 * Ends a run. Start deletes the CurrentTime save and computes a final score from the Stats file,
 * then deletes that too, so the menu next offers a new game. EndTrip swaps the map for the closing
 * image, and GoToMenu shows an interstitial ad and loads the menu.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RussiaEscape : MonoBehaviour
{
    public GameObject Map;
    public GameObject PutinTrump;
    public Text FinalScore;
    // Start is called before the first frame update
    void Start()
    {
        string path = Path.Combine(Application.persistentDataPath, "CurrentTime");
        if (File.Exists(path))
        {
            File.Delete(path);
        }
        path = Path.Combine(Application.persistentDataPath, "Stats");
        if (File.Exists(path))
        {
            var lines = File.ReadAllLines(path);
            // Final score is the stored score plus the square of the day count. For example, score
            // 40 on day 5 gives 40 + 25 = 65.
            float finalScore = float.Parse(lines[1]) + Mathf.Pow(float.Parse(lines[4]), 2);
            FinalScore.text = "Final score: " + finalScore;
            File.Delete(path);
        }
    }

    public void EndTrip()
    {
        Map.SetActive(false);
        PutinTrump.SetActive(true);
    }

    public void GoToMenu()
    {
        AdsController._AdsController.ShoWInterstitial();
        SceneManager.LoadScene("Menu");
    }
}
