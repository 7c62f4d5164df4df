using UnityEngine;

public class VanishingAct : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Toggles visibility every 3 s, with the first toggle 3 s after Start.
        InvokeRepeating("DisappearAppear", 3, 3);
    }

    void DisappearAppear()
    {
        if (this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
        }
    }
}
