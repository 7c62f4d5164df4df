/*
 * Shares through Android's send intent. ShareScreenshot waits for the frame to finish rendering,
 * then captures the screen to PNG. It saves the image to a Screenshots folder under persistent
 * data and opens the system share sheet with a file URI. ShareGame opens the same sheet with fixed
 * promotional text. Both run as coroutines started by the public wrapper methods.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class Share : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ShareScreen()
    {
        StartCoroutine(ShareScreenshot());
    }

    public IEnumerator ShareScreenshot()
    {
        Debug.Log("Share");
        // ReadPixels must run after rendering ends, or it captures an incomplete frame.
        yield return new WaitForEndOfFrame();
        // RGB24 drops alpha. The texture matches the current screen size so that the rectangle
        // below covers it exactly.
        Texture2D ss = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        ss.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        ss.Apply();
        byte[] image = ss.EncodeToPNG();
        // The PNG bytes are already encoded, so the texture can be freed here instead of leaking
        // once per share.
        Destroy(ss);

        if (!Directory.Exists(Path.Combine(Application.persistentDataPath, "Screenshots"))) {
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Screenshots"));
        }
        string scPath = Path.Combine(Application.persistentDataPath, "Screenshots");
        // Names each file by the count of existing files. With three screenshots saved, the new
        // one is Screenshot3.png.
        int length = Directory.GetFiles(scPath).Length;
        string path = Path.Combine(scPath, "Screenshot" + length + ".png");
        File.WriteAllBytes(path, image);

        // Builds an ACTION_SEND intent carrying the PNG as EXTRA_STREAM with type image/png. It
        // then starts the intent from Unity's current activity.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + path);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void ShareGameRemote()
    {
        StartCoroutine(ShareGame());
    }

    public IEnumerator ShareGame()
    {
        Debug.Log("Hello");
        yield return new WaitForEndOfFrame();
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        // Sends plain text only, so no file is written.
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=com.jalmerix.trumpsimulator Trump Simulator! Become Trump today!Try it free!");
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
