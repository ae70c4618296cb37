/*
 * Shows one card in the deck-management screen. Init fills the side values, picture, element
 * icons, rarity stars and owned/in-deck counter, and SelectCard forwards clicks to the card game
 * menu manager. The frame is green when idle and red once selected, and Deselect restores green.
 * Counts come from ownedCount, which is set from outside, and from cardGameManager's playing-deck
 * dictionary keyed by card id.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardAtManageDeckUi : MonoBehaviour
{
    public GameObject elementFire;
    public GameObject elementWater;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject star4;
    public GameObject star5;
    public GameObject star6;
    public Text attackLeftText;
    public Text attackRightText;
    public Text attackTopText;
    public Text attackBottomText;
    public Image picture;
    public Image frameToColor;
    public Card card;
    public Button cardButton;
    public bool isSelectable = true;
    public int ownedCount;
    public Text ownedCountText;
    public bool isInPlayingDeck;
    public int index;

    public void Init ()
    {
        UpdateTexts ();
        picture.sprite = GameManager.instance.atlasSkills.GetSprite (card.image);

        frameToColor.color = new Color32 (0, 255, 0, 255);
        UpdateOwnedText ();

        // Init only turns element icons and stars on, never off, so it expects a fresh instance
        // with them inactive.
        if (card.isFire) {
            elementFire.SetActive (true);
        }

        if (card.isWater) {
            elementWater.SetActive (true);
        }

        // The star count grows with rarity, from one for COMMON up to six for ANCIENT.
        if (card.rarity == Card.Rarity.COMMON) {
            star1.SetActive (true);
        }

        if (card.rarity == Card.Rarity.UNCOMMON) {
            star1.SetActive (true);
            star2.SetActive (true);
        }

        if (card.rarity == Card.Rarity.RARE) {
            star1.SetActive (true);
            star2.SetActive (true);
            star3.SetActive (true);
        }

        if (card.rarity == Card.Rarity.EPIC) {
            star1.SetActive (true);
            star2.SetActive (true);
            star3.SetActive (true);
            star4.SetActive (true);
        }

        if (card.rarity == Card.Rarity.LEGENDARY) {
            star1.SetActive (true);
            star2.SetActive (true);
            star3.SetActive (true);
            star4.SetActive (true);
            star5.SetActive (true);
        }

        if (card.rarity == Card.Rarity.ANCIENT) {
            star1.SetActive (true);
            star2.SetActive (true);
            star3.SetActive (true);
            star4.SetActive (true);
            star5.SetActive (true);
            star6.SetActive (true);
        }
    }

    int GetInDeckCount ()
    {
        // A card missing from the deck counts as 0 instead of causing a missing-key lookup.
        if (GameManager.instance.cardGameManager.cardsInPlayingDeck.ContainsKey (card.id)) {
            return GameManager.instance.cardGameManager.cardsInPlayingDeck [card.id];
        }

        return 0;
    }

    public void UpdateOwnedText ()
    {
        // Only cards outside the playing deck show counts: 3 owned and 2 in deck reads "You have:
        // 3", then "In deck:2" on a new line.
        if (!isInPlayingDeck) {
            ownedCountText.text = "You have: " + ownedCount + "\nIn deck:" + GetInDeckCount ();
        } else {
            ownedCountText.text = string.Empty;
        }
    }

    void UpdateTexts ()
    {
        attackLeftText.text = card.GetaL ().ToString ();
        attackRightText.text = card.GetaR ().ToString ();
        attackTopText.text = card.GetaT ().ToString ();
        attackBottomText.text = card.GetaB ().ToString ();
    }

    public void Deselect ()
    {
        frameToColor.color = new Color32 (0, 255, 0, 255);
    }
    
    public void SelectCard ()
    {
        // A non-selectable card ignores clicks, leaving its colour and the manager's selection
        // unchanged.
        if (!isSelectable) {
            return;
        }
        
        // The manager is told first. The card then turns itself red, stores itself and its index
        // as the selection, and finally reports whether it came from the playing deck.
        GameManager.instance.cardGameMenuManager.PlayerSelectCardInHand (gameObject, index);
        
        frameToColor.color = new Color32 (255, 0, 0, 255);
        GameManager.instance.cardGameMenuManager.selectedCard = card;
        GameManager.instance.cardGameMenuManager.selectedCardIndex = index;
        GameManager.instance.cardGameMenuManager.CardSelected (isInPlayingDeck);
    }
}
