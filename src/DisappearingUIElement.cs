/*
 * Hides this object when UpdateToggle gets a panel index listed in disappearOn, and shows it for
 * any other index.
 */
using UnityEngine;

public class DisappearingUIElement : MonoBehaviour {

    public int[] disappearOn;
    /*
     * 0. - Tutorial
     * 1. - Menu
     * 2. - Levels
     * 3. - AboutRules
     * 4. - AboutUs
     * 5. - LevelDone
     *
     */

    public void UpdateToggle(int panelIndex)
    {
        foreach (int disappear in disappearOn)
        {
            if (disappear == panelIndex)
            {
                // Returns at the first match, so listing the same index twice has no extra effect.
                this.gameObject.SetActive(false);
                return;
            }
        }
        this.gameObject.SetActive(true);
    }
}
