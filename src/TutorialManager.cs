using UnityEngine;

/// <summary>
/// Tutorial panels shown once when a menu unlocks (FeaturesUnlockManager). Panel 9 has no caller;
/// only its saved flag is kept.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public GameObject panel4;   // rewards
    public GameObject panel5;   // spells
    public GameObject panel6;   // crafting
    public GameObject panel7;   // gem shop
    public GameObject panel8;   // daily quests
    public GameObject panel9;
    public GameObject panel10;  // rebirth
    public GameObject panel11;  // card game

    public bool isPanel9Showed;

    public void ShowPanel4() { GameManager.instance.ShowTransformWithAnimation(panel4); }
    public void ShowPanel5() { GameManager.instance.ShowTransformWithAnimation(panel5); }
    public void ShowPanel6() { GameManager.instance.ShowTransformWithAnimation(panel6); }
    public void ShowPanel7() { GameManager.instance.ShowTransformWithAnimation(panel7); }
    public void ShowPanel8() { GameManager.instance.ShowTransformWithAnimation(panel8); }
    public void ShowPanel10() { GameManager.instance.ShowTransformWithAnimation(panel10); }
    public void ShowPanel11() { GameManager.instance.ShowTransformWithAnimation(panel11); }

    /// <summary>
    /// The OK button of each panel, wired with its panel number.
    /// </summary>
    public void ClosePanel(int panelNumber)
    {
        AudioManager.instance.Click();

        GameObject panel = GetPanel(panelNumber);
        if (panel == null)
        {
            Debug.LogWarning("No tutorial panel " + panelNumber);
            return;
        }

        GameManager.instance.HideTransformWithAnimation(panel);
    }

    GameObject GetPanel(int panelNumber)
    {
        switch (panelNumber)
        {
            case 4: return panel4;
            case 5: return panel5;
            case 6: return panel6;
            case 7: return panel7;
            case 8: return panel8;
            case 9: return panel9;
            case 10: return panel10;
            case 11: return panel11;
        }
        return null;
    }
}
