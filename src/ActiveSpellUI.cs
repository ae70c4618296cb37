/*
 * Shows an active spell's icon and the time it has left, and removes itself once the spell stops
 * being active. Init must run after spell is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveSpellUI : MonoBehaviour
{

    public Spell spell;
    public Image spellImage;
    public Text activeTimeText;

    public void Init()
    {
        activeTimeText.text = spell.activeTime.ToString();
        spellImage.sprite = GameManager.instance.atlasSkills.GetSprite(spell.image);
    }

    private void Update()
    {

        if (spell == null)
        {
            return;
        }

        if (!spell.isActive)
        {
            Destroy(gameObject);
        }

        // Overwrites the Init text every frame, so 4.56 seconds left shows as "4.6s".
        activeTimeText.text = spell.GetReminingActiveTime().ToString("F1") + "s";
    }
}
