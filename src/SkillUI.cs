/*
 * Shows one companion skill card and lets the player buy it with gold. Init fills the fixed text
 * and sprite, then UpdateButton picks one of three looks from the companion's state: already
 * activated (check mark), reachable by level (buy button, enabled only when gold covers the
 * price), or above the companion's level (locked). BuyButtonClicked spends the gold, activates the
 * skill on the companion, refreshes the card and can trigger the spells or crafting menu unlocks.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillUI : MonoBehaviour {
    public Skill skill;
    public int index;

    public Companion companion;
    public Text skillName;
    public Text description;
    public Image skillImage;
    public GameObject checkImageGO;
    public GameObject lockImageGO;
    public GameObject buyButtonGO;
    public Button buyButton;
    public Text priceText;
    public Text requiredLevelText;

    /// <summary>
    /// skill must be assigned before this runs; the card's visibility is set here only when
    /// companion is also assigned, because UpdateButton returns early without one.
    /// </summary>
    public void Init() {
        this.skillName.text = skill.name;
        this.description.text = skill.description;
        this.skillImage.sprite = GameManager.instance.atlasSkills.GetSprite(skill.image);
        this.requiredLevelText.text = "Required level: " + skill.GetRequiredLevel();
        this.priceText.text = skill.GetPriceString(companion);
        this.UpdateButton();
    }

    private void Awake() {
    }

    public void SetToLocked() {
        this.skillName.gameObject.SetActive(false);
        this.description.gameObject.SetActive(false);
        this.skillImage.gameObject.SetActive(false);
        // Hiding the image's parent as well removes the whole icon frame, so only the lock image
        // remains.
        this.skillImage.gameObject.transform.parent.gameObject.SetActive(false);
        this.buyButtonGO.SetActive(false);
        this.requiredLevelText.gameObject.SetActive(false);
        this.lockImageGO.SetActive(true);
    }

    public void SetToUnlocked() {
        this.skillName.gameObject.SetActive(true);
        this.description.gameObject.SetActive(true);
        this.skillImage.gameObject.SetActive(true);
        this.skillImage.gameObject.transform.parent.gameObject.SetActive(true);
        this.buyButtonGO.SetActive(true);
        this.requiredLevelText.gameObject.SetActive(true);
        this.lockImageGO.SetActive(false);
    }

    public void UpdateButton() {
        if(companion == null) {
            return;
        }
        // In each branch, SetToUnlocked or SetToLocked first sets a base visibility, and the lines
        // after it override the check mark, buy button and required-level text for that case.
        if(companion.IsSkillActivated(this.skill)) {
            this.SetToUnlocked();
            this.checkImageGO.SetActive(true);
            this.buyButtonGO.SetActive(false);
            this.requiredLevelText.gameObject.SetActive(false);
        } else {
            // The skill becomes buyable once the levels are equal, e.g. required level 10 with
            // companion level 10 shows the buy button.
            if(skill.GetRequiredLevel() <= companion.level) {
                this.SetToUnlocked();
                this.checkImageGO.SetActive(false);
                this.buyButtonGO.SetActive(true);
                this.requiredLevelText.gameObject.SetActive(false);

                // When gold is short the button stays visible but disabled, so the price still
                // shows; this is only re-evaluated when UpdateButton runs again.
                if(this.skill.GetPrice(companion) <= GameManager.instance.GetGoldAmount()) {
                    this.buyButton.interactable = true;
                } else {
                    this.buyButton.interactable = false;
                }
            } else {
                // SetToLocked hides the required-level text, so it is switched back on afterwards
                // to show the level needed.
                this.SetToLocked();
                this.checkImageGO.SetActive(false);
                this.buyButtonGO.SetActive(false);
                this.requiredLevelText.gameObject.SetActive(true);
            }
        }

    }

    public void BuyButtonClicked() {
        // SpendGold's result gates the whole purchase; on false nothing happens, not even the
        // click sound.
        if(GameManager.instance.SpendGold(this.skill.GetPrice(companion))) {
            AudioManager.instance.Click();
            this.companion.ActivateSkill(this.skill);

            this.UpdateButton();

            // These unlock calls run after UpdateButton, so the card already shows its check mark;
            // a nonzero spell id calls the spells menu unlock, a gear slot flag the crafting menu
            // unlock.
            if(skill.unlockSpellId != 0) {
                GameManager.instance.featuresUnlockManager.UnlockSpellsMenu();
            }

            if(skill.unlockGearSlot) {
                GameManager.instance.featuresUnlockManager.UnlockCraftingMenu();
            }

            // The text is rebuilt from the companion's summed bonus after ActivateSkill, so the
            // skill just bought is included.
            GameManager.instance.companionSkillOverlayDpsText.text = "DPS bonus: +" + companion.GetSumDpsBonus() + "%";
            GameManager.instance.UpdateDpsText();
        }
    }
}
