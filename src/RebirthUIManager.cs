/*
 * Fills and toggles the rebirth panel, reading every figure from the game's rebirth manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class RebirthUIManager : MonoBehaviour
{
    public GameObject rebirthPanelGO;
    public Text currentLifeStonesText;
    public Text nextRebirthText;

    public void UpdateTexts()
    {
        currentLifeStonesText.text = "Life stones: " + GameManager.instance.rebirthManager.lifeStoneOwned + "\n" +
                                     "Current DPS boost: " + GameManager.instance.rebirthManager.GetAdditionalDpsPercentage() + "% ";

        nextRebirthText.text = "Companion levels: " + GameManager.instance.rebirthManager.GetCompanionLevelSum() + "\n" +
                               "One life stone cost: " + GameManager.instance.rebirthManager.oneLifeStoneCost + "\n" +
                               "Activate rebirth to get " + GameManager.instance.rebirthManager.GetLifeStoneCountForCompanions() + " more life stones.";
    }

    public void OpenRebirthPanel()
    {
        AudioManager.instance.Click();
        UpdateTexts();
        // Opening the panel hides the rebirth notification badge in the menu.
        GameManager.instance.menuRebirthGONotification.SetActive(false);
        rebirthPanelGO.SetActive(true);
    }

    public void CloseRebirthPanel()
    {
        AudioManager.instance.Click();
        rebirthPanelGO.SetActive(false);
    }

    /// <summary>
    /// The texts are refreshed right after rebirth so the new stone count and boost show without
    /// reopening the panel.
    /// </summary>
    public void ActivateRebirthButtonPress()
    {
        GameManager.instance.rebirthManager.Rebirth();
        UpdateTexts();
    }
}
