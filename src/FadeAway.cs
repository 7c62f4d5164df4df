using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// After 2.5 s, lowers alpha by 0.05 every 0.05 s; from full alpha it is gone in about 1 s, then
/// destroyed.
/// </summary>
public class FadeAway : MonoBehaviour
{
    public Image Background;
    public Text NotifyText;
    
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("FadeToNothingness",2.5f,0.05f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void FadeToNothingness(){
        float alpha = Background.color.a;
        alpha -=0.05f;
        Color c = Background.color;
        c.a = alpha;
        Background.color = c;
        c = NotifyText.color;
        c.a = alpha;
        NotifyText.color = c;
        if(alpha<=0f) Destroy(gameObject);
    }
}
