/*
 * Builds and refreshes the gem-shop list. FillElements replaces all rows with one itemPrefab
 * instance per catalog offer, UpdateElements re-reads every existing row, and UpdateModifierTexts
 * shows the bought percentage modifiers.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemShopUIManager : MonoBehaviour
{
    public GameObject itemsParentGO;
    public GameObject itemPrefab;

    public Text dpsModifierText;
    public Text tapModifierText;

    public void UpdateModifierTexts() {
        dpsModifierText.text = "Global Dps modifier: " + GameManager.instance.gemShopManager.globalDpsModifier + "%";
        tapModifierText.text = "Tap damage modifier: " + GameManager.instance.gemShopManager.tapDamageModifier + "%";
    }

    public void FillElements() {
        foreach(Transform t in itemsParentGO.transform) {
            Destroy(t.gameObject);
        }

        foreach(GemShopElement ge in GameManager.instance.gemShopManager.elements) {
            GameObject go = Instantiate(itemPrefab, itemPrefab.transform.position, itemPrefab.transform.rotation);
            // With worldPositionStays false, the new row keeps the prefab's local layout under the
            // new parent.
            go.transform.SetParent(itemsParentGO.transform, false);
            // element is set before Init because Init reads it immediately.
            go.GetComponent<GemShopItemUI>().element = ge;
            go.GetComponent<GemShopItemUI>().Init();
        }
    }

    public void UpdateElements() {
        foreach (GemShopItemUI item in itemsParentGO.GetComponentsInChildren<GemShopItemUI>()) {
            item.UpdateTexts();
        }
        UpdateModifierTexts();
    }
}
