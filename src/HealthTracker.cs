/*
 * Draws the stress and health bars from its own Stress and Health fields. It copies them from
 * OvalOfficeController once on Start and after that only redraws, so other code must write these
 * public fields to update the bars.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthTracker : MonoBehaviour
{
    public Image StressBar;
    public Image HealthBar;
    public float Stress;
    public float Health;
    
    void Start()
    {
        Stress = OvalOfficeController.OOC.Stress;
        Health = OvalOfficeController.OOC.Health;

        // Values run 0–100 and fill 0–1. Stress 25 gives fill 0.25 and colour (0.25, 0.75, 0), so
        // health is green when high and stress is red when high.
        StressBar.fillAmount = Stress/100;
        HealthBar.fillAmount = Health/100;

        HealthBar.color = new Color(1- 1 * (Health/100),1 * (Health/100),0);
        StressBar.color = new Color(Stress/100,1 - 1 * (Stress/100),0); 
    }

        void Update()
    {
        StressBar.fillAmount = Stress/100;
        HealthBar.fillAmount = Health/100;

        HealthBar.color = new Color(1- 1 * (Health/100),1 * (Health/100),0);
        StressBar.color = new Color(Stress/100,1 - 1 * (Stress/100),0);
    }
}
