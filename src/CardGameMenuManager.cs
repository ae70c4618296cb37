using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The deck screen of the card game: one CardAtManageDeckUi row per owned card, and one row per
/// copy in the playing deck. A selected owned card can be added to the playing deck, a selected
/// deck card taken out of it.
/// </summary>
public class CardGameMenuManager : MonoBehaviour
{
    public GameObject deckPanelGO;
    public GameObject ownedCardsParentGO;
    public GameObject deckCardsParentGO;
    public GameObject cardRowPrefab;
    public GameObject addToDeckButtonGO;
    public GameObject removeFromDeckButtonGO;

    // Set by CardAtManageDeckUi.SelectCard, so they are not scene values.
    [System.NonSerialized] public Card selectedCard;
    [System.NonSerialized] public int selectedCardIndex = -1;
    private GameObject selectedRowGO;
    private bool isSelectedInPlayingDeck;

    public void Open()
    {
        FillRows();
        deckPanelGO.SetActive(true);
    }

    public void Close()
    {
        ClearSelection();
        deckPanelGO.SetActive(false);
    }

    /// <summary>
    /// Rebuilds both lists. Destroy takes effect at the end of the frame, so the old rows stay
    /// under their parents until then.
    /// </summary>
    public void FillRows()
    {
        ClearSelection();
        CardGameManager cardGameManager = GameManager.instance.cardGameManager;

        foreach (Transform child in ownedCardsParentGO.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in deckCardsParentGO.transform)
        {
            Destroy(child.gameObject);
        }

        int index = 0;
        foreach (KeyValuePair<int, int> kvp in cardGameManager.cardsOwned)
        {
            AddRow(ownedCardsParentGO, kvp.Key, kvp.Value, false, index++);
        }

        index = 0;
        foreach (KeyValuePair<int, int> kvp in cardGameManager.cardsInPlayingDeck)
        {
            for (int i = 0; i < kvp.Value; i++)
            {
                AddRow(deckCardsParentGO, kvp.Key, GetCount(cardGameManager.cardsOwned, kvp.Key), true, index++);
            }
        }
    }

    void AddRow(GameObject parent, int cardId, int ownedCount, bool isInPlayingDeck, int index)
    {
        CardAtManageDeckUi row = Instantiate(cardRowPrefab, parent.transform).GetComponent<CardAtManageDeckUi>();
        row.card = GameManager.instance.cardGameManager.GetCardById(cardId);
        row.ownedCount = ownedCount;
        row.isInPlayingDeck = isInPlayingDeck;
        row.index = index;
        row.isSelectable = true;
        row.Init();
    }

    static int GetCount(Dictionary<int, int> counts, int cardId)
    {
        return counts.ContainsKey(cardId) ? counts[cardId] : 0;
    }

    /// <summary>
    /// Called by the row before selectedCard and selectedCardIndex change: deselects the row
    /// selected before.
    /// </summary>
    public void PlayerSelectCardInHand(GameObject _cardGO, int _index)
    {
        AudioManager.instance.Click();

        if (selectedRowGO != null && selectedRowGO != _cardGO)
        {
            selectedRowGO.GetComponent<CardAtManageDeckUi>().Deselect();
        }

        selectedRowGO = _cardGO;
    }

    /// <summary>
    /// Offers to add an owned card while the deck holds fewer copies than owned, or to take a deck
    /// card out.
    /// </summary>
    public void CardSelected(bool isInPlayingDeck)
    {
        isSelectedInPlayingDeck = isInPlayingDeck;
        CardGameManager cardGameManager = GameManager.instance.cardGameManager;

        addToDeckButtonGO.SetActive(!isInPlayingDeck &&
            GetCount(cardGameManager.cardsInPlayingDeck, selectedCard.id) < GetCount(cardGameManager.cardsOwned, selectedCard.id));
        removeFromDeckButtonGO.SetActive(isInPlayingDeck);
    }

    public void AddSelectedCardToDeck()
    {
        AudioManager.instance.Click();
        CardGameManager cardGameManager = GameManager.instance.cardGameManager;

        if (selectedCard == null || isSelectedInPlayingDeck)
        {
            return;
        }

        int inDeck = GetCount(cardGameManager.cardsInPlayingDeck, selectedCard.id);
        if (inDeck >= GetCount(cardGameManager.cardsOwned, selectedCard.id))
        {
            return;
        }

        cardGameManager.cardsInPlayingDeck[selectedCard.id] = inDeck + 1;
        DeckChanged();
    }

    public void RemoveSelectedCardFromDeck()
    {
        AudioManager.instance.Click();
        CardGameManager cardGameManager = GameManager.instance.cardGameManager;

        if (selectedCard == null || !isSelectedInPlayingDeck)
        {
            return;
        }

        int inDeck = GetCount(cardGameManager.cardsInPlayingDeck, selectedCard.id);
        if (inDeck == 0)
        {
            return;
        }

        // A match's hand draws only from the playing deck, and the player places up to eight cards
        // (CardGameManager's hand refill), so a deck of fewer than eight could not end a match.
        int deckSize = 0;
        foreach (int count in cardGameManager.cardsInPlayingDeck.Values) deckSize += count;
        if (deckSize <= 8)
        {
            GameManager.instance.OpenCommonAlertPopup("The playing deck needs at least 8 cards.");
            return;
        }

        if (inDeck > 1)
        {
            cardGameManager.cardsInPlayingDeck[selectedCard.id] = inDeck - 1;
        }
        else
        {
            cardGameManager.cardsInPlayingDeck.Remove(selectedCard.id);
        }

        DeckChanged();
    }

    /// <summary>
    /// InitGame builds the draw pile from the playing deck, so while the match chooser is up it is
    /// run again to deal from the edited deck (and to recheck the ten cards the card match needs).
    /// </summary>
    void DeckChanged()
    {
        FillRows();

        if (GameManager.instance.cardGameManager.selectGameTypePopup.activeSelf)
        {
            GameManager.instance.cardGameManager.InitGame();
        }
    }

    void ClearSelection()
    {
        selectedCard = null;
        selectedCardIndex = -1;
        selectedRowGO = null;
        addToDeckButtonGO.SetActive(false);
        removeFromDeckButtonGO.SetActive(false);
    }
}
