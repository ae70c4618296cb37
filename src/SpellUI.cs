/*
 * Drives one spell's cast button: each frame UpdateElements shows the remaining cooldown to one
 * decimal and keeps the button disabled until it reaches zero. A click casts through SpellManager
 * only when fewer than the maximum visible spells are active and GameManager reports the spell
 * unlocked; at the limit it opens a popup instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpellUI : MonoBehaviour {
    public Spell spell;
    public Image image;
    public Text buttonText;
    public Button castButton;
    public Text spellNameText;
    public Text spellDescriptionText;

    public void Init() {
        this.image.sprite = GameManager.instance.atlasSkills.GetSprite(spell.image);
        this.spellNameText.text = this.spell.name;
        this.spellDescriptionText.text = this.spell.description;

        this.UpdateElements();
    }

    private void Awake() {

    }

    public void Update() {
        this.UpdateElements();
    }

    public void UpdateElements() {
        if(this.spell == null) {
            return;
        }

        var cd = this.spell.GetReminingCooldown();
        if(cd > 0) {
            this.castButton.interactable = false;
            this.buttonText.text = cd.ToString("F1") + "s";
        } else {
            this.castButton.interactable = true;
            this.buttonText.text = "Cast";
        }
    }

    public void CastButtonClicked() {
        AudioManager.instance.Click();

        // A spell that is still active but off cooldown passes these checks; ActivateSpell then
        // ignores it.
        if(GameManager.instance.spellManager.activatedSpellsCount < GameManager.instance.spellManager.maxActivatedSpellsCount) {
            if(GameManager.instance.IsSpellUnlocked(this.spell)) {
                GameManager.instance.spellManager.ActivateSpell(this.spell, null);
            }
        } else {
            GameManager.instance.OpenCommonAlertPopup("Only " + GameManager.instance.spellManager.maxActivatedSpellsCount + " spells can be active at the same time!", null);
        }
    }
}
