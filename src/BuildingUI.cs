/*
 * Drives one building's row in the building screen. Init writes the fixed name and description,
 * and UpdateButton redraws price, level, effect, lock state and button availability from the
 * building and the player's runes. Awake wires the buy button to BuyButtonClicked, which spends
 * runes, levels the building, then refreshes every building row and the DPS text, since a purchase
 * changes what other rows can afford.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingUI : MonoBehaviour
{
    public Building building;
    public Text buildingName;
    public Text description;
    public Text priceText;
    public Text buildText;
    public Text levelText;
    public Text currentEffect;
    public GameObject buyButtonGO;
    public GameObject lockImageGO;
    public GameObject maxLevelTextGO;

    public void Init ()
    {
        buildingName.text = building.name;
        description.text = building.description;

        UpdateButton ();
    }

    public void UpdateButton ()
    {
        // This is hidden first and shown again only on the max-level path below, so the label
        // can't stay visible from an earlier state.
        maxLevelTextGO.SetActive (false);

        // When runes are short the button stays visible but can't be pressed; a price equal to the
        // rune amount counts as affordable.
        if (building.GetPrice () <= GameManager.instance.GetRuneAmount ()) {
            buyButtonGO.transform.GetComponent<Button> ().interactable = true;
        } else {
            buyButtonGO.transform.GetComponent<Button> ().interactable = false;
        }

        priceText.text = GameManager.ToScientificString (building.GetPrice (), false);

        if (building.level > 0) {
            currentEffect.gameObject.SetActive (true);
            // F1 gives one decimal, so an effect of 4 shows as 4.0%.
            currentEffect.text = "Current effect: " + building.GetCurrentEffect ().ToString ("F1") + "%";
            levelText.gameObject.SetActive(true);

            lockImageGO.SetActive(false);

            buildText.text = "Level Up";
            levelText.text = "Level " + building.level;
            if (building.level < building.maxLevel) {
                buyButtonGO.SetActive(true);
            }
            else {
                maxLevelTextGO.SetActive (true);
                buyButtonGO.SetActive (false);
            }
        } else {
            currentEffect.text = "Current effect: 0%";
            buildText.text = "Build";
            levelText.gameObject.SetActive(false);
            
            // An unbuilt building unlocks one level early: with maximumLevelReached 7, a building
            // that needs level 8 is shown and buyable.
            if (building.requiredLevel <= GameManager.instance.maximumLevelReached + 1) {
                buyButtonGO.SetActive (true);
                lockImageGO.SetActive (false);
                buildingName.gameObject.SetActive(true);
                description.gameObject.SetActive(true);
                currentEffect.gameObject.SetActive (true);
            } else {
                // A locked building hides its name, description and effect, leaving only the lock
                // image.
                lockImageGO.SetActive(true);
                buyButtonGO.SetActive(false);
                buildingName.gameObject.SetActive(false);
                description.gameObject.SetActive(false);
                currentEffect.gameObject.SetActive(false);
            }
        }
    }
    
    void Awake ()
    {
        buyButtonGO.transform.GetComponent<Button> ().onClick.AddListener (delegate() {
            BuyButtonClicked();
        });

    }

    public void BuyButtonClicked()
    {
        // Buy runs only when SpendRune reports success, so a failed spend leaves the level
        // unchanged.
        if (GameManager.instance.SpendRune (building.GetPrice ())) {
            GameManager.instance.buildingManager.Buy (building);
            GameManager.instance.UpdateBuildingUIs ();
            UpdateButton ();
            GameManager.instance.UpdateDpsText ();

        }
    }
}
