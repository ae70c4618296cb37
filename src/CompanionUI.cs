/*
 * Drives one row of the companion list: Init binds a Companion and fills in name and avatar, then
 * the update methods set price, level and stats texts and decide which buttons respond. The price
 * shown, checked and charged is one level's cost, or the cost of several levels when GameManager's
 * companionBuyMultiplierState is not 1. A level-up press spends gold through GameManager, levels
 * the companion by the multiplier, refreshes this row's texts and the shared buy-button and DPS
 * displays, and may raise the skill badge; the other buttons open overlays for the bound
 * companion.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompanionUI : MonoBehaviour {

  //variables region
  public Companion companion;

  public GameObject levelUpButtonGO;
  public Button levelUpButton;
  public Image levelUpButtonCoinImage;
  public Button gearButton, upgradeButton, sacredButton;
  public Text coinsText, levelText, hireText, statsText, nextLevelBonusText, nameText;
  public Image avatarImage;
  public GameObject upgradeNotificationGO;

  /// <summary>
  /// Companion level at which the skill badge was last raised; only a skill whose requiredLevel is
  /// above this can raise it again.
  /// </summary>
  public int upgradeNotificationLastCompanionLevel;
  //functions region
  public void Init(Companion _companion) {
    companion = _companion;
    nameText.text = companion.GetName();
    avatarImage.sprite = GameManager.instance.atlasAvatars.GetSprite(companion.iconPath);
    UpdateButtonTexts();
    UpdateButtonStatus();
  }

  public void UpdateButtonStatus() {
    if(companion == null) {
      return;
    }
    double priceToCheck = companion.GetNextLevelCost();
    if (GameManager.instance.companionBuyMultiplierState != 1) {
      priceToCheck = companion.GetNextXLevelCost(GameManager.instance.companionBuyMultiplierState);
    }
    if (priceToCheck <= GameManager.instance.GetGoldAmount()) {
      levelUpButton.interactable = true;
      levelUpButton.transform.Find("CoinImage").GetComponent<Image>().color = new Color(255, 255, 255, 255);
    } else {
      levelUpButton.interactable = false;
      levelUpButton.transform.Find("CoinImage").GetComponent<Image>().color = new Color32(255, 255, 255, 50);
    }
    // Level 0 means not yet hired, so gear and upgrade stay disabled; the sacred button is
    // disabled in both branches.
    if (companion.level <= 0) {
      gearButton.interactable = false;
      upgradeButton.interactable = false;
      sacredButton.interactable = false;
    } else {
      gearButton.interactable = true;
      upgradeButton.interactable = true;
      sacredButton.interactable = false;
    }
  }

  public void UpdateButtonTexts() {
    if (companion == null) {
      return;
    }
    double amountToDisplay = companion.GetNextLevelCost();
    // With a buy multiplier other than 1, the row shows the total price of that many levels, as the
    // button charges it.
    if(GameManager.instance.companionBuyMultiplierState != 1) {
      amountToDisplay = companion.GetNextXLevelCost(GameManager.instance.companionBuyMultiplierState);
    }
    coinsText.text = GameManager.ToScientificString(amountToDisplay, false, "0.000e-0");
    if (companion.level == 0) {
      levelText.text = string.Empty;
      hireText.text = "Hire companion";
    } else {
      levelText.text = "Level " + companion.level.ToString();
      if(GameManager.instance.companionBuyMultiplierState != 1) {
        hireText.text = "Level Up (x" + GameManager.instance.companionBuyMultiplierState + ")";
      } else {
        hireText.text = "Level Up";
      }
    }

    // Clicker companions show tap damage; at level 0 statsText is left unchanged.
    if (companion.companionType == Companion.CompanionType.Clicker) {
      nextLevelBonusText.text = string.Empty;
      if (companion.level == 0) {
      } else {
        statsText.text = "Tap damage: " + GameManager.ToScientificString(companion.GetClickDamage(), false, "0.000e-0") + "\nNext level tap damage: " + GameManager.ToScientificString(companion.GetClickDamageForNextLevel(), false, "0.000e-0");
      }
    } else {
      if (companion.level == 0) {
        statsText.text = "DPS when hired : " + GameManager.ToScientificString(companion.GetDamagePerSecondForNextLevel(), false, "0.000e-0");
        nextLevelBonusText.text = string.Empty;
      } else {
        statsText.text = "Current DPS: " + GameManager.ToScientificString(companion.GetDamagePerSecond(), false, "0.000e-0") + "\nNext level DPS: " + GameManager.ToScientificString(companion.GetDamagePerSecondForNextLevel(), false, "0.000e-0");
        if (companion.level > 80) {
          nextLevelBonusText.text = "Next boost at level " + companion.GetNextBonusLevel() + "";
        } else {
          nextLevelBonusText.text = string.Empty;
        }
      }
    }
  }

  public void LevelUpButtonPress() {
    // The price is computed again at press time, so a press can still fail if gold changed since
    // the button was enabled; when SpendGold returns false nothing else happens.
    double priceToCheck = companion.GetNextLevelCost();
    if (GameManager.instance.companionBuyMultiplierState != 1) {
      priceToCheck = companion.GetNextXLevelCost(GameManager.instance.companionBuyMultiplierState);
    }
    if (GameManager.instance.SpendGold(priceToCheck)) {
      AudioManager.instance.Click();
      companion.LevelUp(GameManager.instance.companionBuyMultiplierState);
      UpdateButtonTexts();
      GameManager.instance.UpdateCompanionsBuyButton();
      GameManager.instance.UpdateDpsText();
      CheckForNewSkillAvailable();
      // In CompanionManager's roster id 4 is Archbishop Conrad; reaching level 1 with it opens the
      // rate popup.
      if (companion.id == 4 && companion.level == 1) {
        GameManager.instance.OpenRateGamePopup();
      }
    }
  }

  /// <summary>
  /// Raises the badge at most once per call, for the first skill that is unlocked, not activated
  /// and above the last notified level. Example: mark 0, companion reaches 25 with unactivated
  /// skills needing 10 and 25; the badge shows and the mark becomes 25, so those skills, or any
  /// needing 25 or less, do not raise it again.
  /// </summary>
  private void CheckForNewSkillAvailable() {
    foreach (Skill skill in companion.skills) {
      if(skill.requiredLevel <= companion.level && !companion.IsSkillActivated(skill) && skill.requiredLevel > upgradeNotificationLastCompanionLevel) {
        upgradeNotificationLastCompanionLevel = companion.level;
        upgradeNotificationGO.SetActive(true);
        break;
      }
    }
  }

  public void GearButtonPress() {
    GameManager.instance.OpenGearOverlay(companion);
  }

  public void SkillsButtonPress() {
    // Opening the skills overlay hides the badge but keeps upgradeNotificationLastCompanionLevel,
    // so already-notified skills stay quiet.
    upgradeNotificationGO.SetActive(false);
    GameManager.instance.OpenSkillsOverlay(companion);
  }

  public void SacredButtonPress() {
    GameManager.instance.OpenSacredOverlay(companion);
  }

}
