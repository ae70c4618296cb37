/*
 * Runs a card match between the player and a computer companion on a five-column, three-row board,
 * from choosing the stake to paying out the result. InitGame builds the player's draw pile from
 * the playing deck and opens the stake popup. GameTypeSelected records the stake and calls
 * StartNewGame, which deals the player five cards and gives the companion ten cards shown as five
 * face-down backs. Each placement, made by TablePlaceSelected for the player or by HandleEnemyTurn
 * for the companion, ends in HandleCardFight: it applies same-element bonuses, flips weaker
 * neighbours, passes the turn and checks whether all fifteen cells are filled. GameOver then
 * scores the owned cells, grants or takes gold or a card, and records totals per companion. The
 * board array, the draw pile, the two dealt lists and the catalogue built by CreateCards are the
 * state every step shares.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Depends on GameManager.instance for gold, the avatar atlas, popup animations and the main
/// camera, so that singleton must exist before any public method here is called.
/// </summary>
public class CardGameManager : MonoBehaviour
{

    /// <summary>
    /// gameState gates input. TablePlaceSelected acts only in PLAYER_TURN, and HandleEnemyTurn does
    /// nothing once GAME_OVER is set.
    /// </summary>
    public enum GameState
    {
        PLAYER_TURN,
        COMPANION_TURN,
        GAME_OVER
    }

    /// <summary>
    /// GameTypeSelected compares its int argument with these values cast to int. With default enum
    /// numbering GOLD is 0, CARD is 1 and PRACTICE is 2 for the buttons that call it.
    /// </summary>
    public enum GameType
    {
        GOLD,
        CARD,
        PRACTICE
    }

    public Text gameStateText;
    public GameObject selectGameTypePopup;
    public Text gameTypePopupInfoText;
    public Text gameTypeText;
    public Button selectGameTypePopupGoldButton;
    public Button selectGameTypePopupCardButton;
    public GameObject closeButtonAfterMatch;
    public GameObject giveUpButton;
    public Text changesLeftText;
    public Text currentStandingText;
    public GameObject gameOverWinPopupGoldGo;
    public Text gameOverWinPopupGoldText;
    public GameObject gameOverWinPopupCardGo;
    /// <summary>
    /// Cards revealed on the win popup are spawned under this container, and ResetGameOverPopups
    /// destroys every CardUi under it before the next match.
    /// </summary>
    public GameObject gameOverWinPopupCardContainer;
    /// <summary>
    /// The four backs match CardSelectedAtWinPopup indices 0 to 3.
    /// </summary>
    public GameObject gameOverWinPopupCardBack1;
    public GameObject gameOverWinPopupCardBack2;
    public GameObject gameOverWinPopupCardBack3;
    public GameObject gameOverWinPopupCardBack4;
    public GameObject gameOverWinPopupOkayButton;
    private bool cardSelectedAtWinPopup = false;
    public GameObject gameOverWinPopupPracticeGo;
    public GameObject gameOverLostPopupGoldGo;
    public Text gameOverLostPopupGoldText;
    public GameObject gameOverLostPopupCardGo;
    public GameObject gameOverLostPopupCardContainer;
    public GameObject gameOverLostPopupCardBack1;
    public GameObject gameOverLostPopupPracticeGo;
    public GameObject gameOverDrawPopupGo;

    /// <summary>
    /// Used for every face-up card: the player's hand, companion cards once placed on the table,
    /// and both result popups. cardPrefabCompanion is used only for the face-down backs in the
    /// companion's hand.
    /// </summary>
    public GameObject cardPrefab;
    public GameObject cardPrefabCompanion;
    public GameObject cardGameMainPanel;
    public GameObject playerHandContainer;
    public GameObject companionHandContainer;
    public GameObject placedCardsContainer;
    /// <summary>
    /// Indexed 0 to 4 like the hand. A card's CardUi.index, its change button and the refill after
    /// it is played all use the same slot number.
    /// </summary>
    public List<RectTransform> playerSlots;
    public List<GameObject> changeButtons;
    /// <summary>
    /// Slot positions for the companion's five backs, indexed the same way as the hand container's
    /// children.
    /// </summary>
    public List<RectTransform> companionSlots;

    /// <summary>
    /// These are inspector cells named by row, then column. Start copies them into board with the
    /// column as the first index, so row1Column4 becomes board[3,0].
    /// </summary>
    public GameObject row1Column1;
    public GameObject row1Column2;
    public GameObject row1Column3;
    public GameObject row1Column4;
    public GameObject row1Column5;

    public GameObject row2Column1;
    public GameObject row2Column2;
    public GameObject row2Column3;
    public GameObject row2Column4;
    public GameObject row2Column5;

    public GameObject row3Column1;
    public GameObject row3Column2;
    public GameObject row3Column3;
    public GameObject row3Column4;
    public GameObject row3Column5;

    /// <summary>
    /// Indexed [column, row], with x from 0 to 4 and y from 0 to 2. A cell has a right neighbour
    /// when x &lt;= 3, a left one when x &gt;= 1, one below (y + 1) when y &lt;= 1 and one above (y
    /// - 1) when y &gt;= 1. Start must fill every cell before ResetTable, UpdateTexts or any
    /// scoring loop runs.
    /// </summary>
    private GameObject[,] board = new GameObject[5, 3];
    /// <summary>
    /// Catalogue filled by CreateCards. The lookup methods below return clones of its entries,
    /// except GetCardByRankRange.
    /// </summary>
    public List<Card> cards = new List<Card>();

    /// <summary>
    /// Maps card id to the number of copies the player owns. RemoveCardFromPlayerDeck keeps it free
    /// of zero counts.
    /// </summary>
    public Dictionary<int, int> cardsOwned = new Dictionary<int, int>();
    /// <summary>
    /// Maps card id to the copies chosen for play. InitGame expands it into the draw pile, and when
    /// a card is lost its count is held at or below cardsOwned.
    /// </summary>
    public Dictionary<int, int> cardsInPlayingDeck = new Dictionary<int, int>();
    /// <summary>
    /// The draw pile holds one entry per copy. Entries are drawn at random and removed as cards are
    /// dealt, changed or refilled, and only InitGame rebuilds it.
    /// </summary>
    private List<int> playerCardIds = new List<int>();

    /// <summary>
    /// Maps companion id to a table of six running totals, created on first use by AddStatByKey.
    /// </summary>
    public Dictionary<int, Dictionary<string, double>> companionCardGameStat = new Dictionary<int, Dictionary<string, double>>();
    
    /// <summary>
    /// Holds only the five cards of the opening hand. Cards drawn later are not added, so a card
    /// lost in card mode is always one of these five.
    /// </summary>
    public List<Card> dealedPlayerCards = new List<Card>();
    /// <summary>
    /// The companion's ten cards for the match. Each companion turn removes the card it plays, so
    /// after its seven turns of a full match three remain for the win popup to choose from.
    /// </summary>
    public List<Card> dealedCompanionCards = new List<Card>();

    /// <summary>
    /// Final scale after a card lands on the table. Both placement sequences pop the card up to 1.4
    /// and then settle it at this value.
    /// </summary>
    public float cardScale = 0.6f;
    public GameType gameType = GameType.PRACTICE;
    public Companion companion;
    public Image companionImage;
    /// <summary>
    /// Counts placements by both sides. CheckGameOver ends the match at 15, one placement per board
    /// cell.
    /// </summary>
    private int cardsPlaced = 0;
    private int cardsPlacedByPlayer = 0;

    public GameState gameState = GameState.PLAYER_TURN;

    [System.NonSerialized] public GameObject playerSelectedCard = null;
    /// <summary>
    /// -1 means no hand slot is selected; ResetTable restores that value.
    /// </summary>
    public int playerSelectedCardIndex = -1;
    /// <summary>
    /// The companion hand slot that was played from, read when its face-down back is replaced after
    /// the move lands.
    /// </summary>
    public int companionSelectedCardIndex = -1;

    /// <summary>
    /// Seeded with the companion id in StartNewGame, so that companion's rarity draws come out in
    /// the same order each match. It is null until StartNewGame first runs.
    /// </summary>
    private System.Random random;
    private int cardsChanged = 0;
    /// <summary>
    /// maxCardChangeAllowed - cardsChanged is the figure shown as changes left, for example 2 - 1 =
    /// 1 after one change.
    /// </summary>
    private int maxCardChangeAllowed = 2;
    /// <summary>
    /// Captured when gold mode is chosen and used for both the payout and the loss. A later change
    /// in the companion's cost therefore does not alter a match in progress.
    /// </summary>
    private double goldAmountToRisk = 0;

    /// <summary>
    /// Fills the catalogue. A second call would append every card again; lookups by id would then
    /// still return the first match.
    /// </summary>
    public void InitFromGameManager()
    {
        CreateCards();
    }

    /// <summary>
    /// Gives six card ids two copies each, twelve cards in total, both as owned and in the playing
    /// deck. That meets the ten-card minimum InitGame sets for card mode. Dictionary.Add throws on
    /// a key already present, so this suits only empty dictionaries.
    /// </summary>
    public void AddFirstRunStartingCards()
    {
        cardsOwned.Add(1, 2);
        cardsOwned.Add(2, 2);
        cardsOwned.Add(3, 2);
        cardsOwned.Add(4, 2);
        cardsOwned.Add(5, 2);
        cardsOwned.Add(6, 2);
        
        cardsInPlayingDeck.Add(1, 2);
        cardsInPlayingDeck.Add(2, 2);
        cardsInPlayingDeck.Add(3, 2);
        cardsInPlayingDeck.Add(4, 2);
        cardsInPlayingDeck.Add(5, 2);
        cardsInPlayingDeck.Add(6, 2);
    }

    public void UpdateGameStateText()
    {
        if (gameState == GameState.PLAYER_TURN)
        {
            gameStateText.text = "Your Turn!";
        } else if (gameState == GameState.COMPANION_TURN)
        {
            gameStateText.text = "Companion's Turn!";
        } else if (gameState == GameState.GAME_OVER)
        {
            gameStateText.text = "Game Over!";
        }
        else
        {
            gameStateText.text = string.Empty;
        }
    }

    /// <summary>
    /// GameOver with isGiveUp forces a 0 to 1 score, so giving up always counts as a loss and
    /// carries the gold or card forfeit of the chosen mode.
    /// </summary>
    public void GiveUp()
    {
        GameOver(true);
    }

    /// <summary>
    /// Shown only after a match ends. It re-enables the main camera before GameManager closes the
    /// panel.
    /// </summary>
    public void CloseButtonAfterMatch()
    {
        GameManager.instance.mainCamera.enabled = true;
        GameManager.instance.CloseCardGamePanel();
    }
    
    /// <summary>
    /// Recounts owned cells on every call instead of keeping a running score, because one move can
    /// flip several cells. Example: 4 player cells, 3 companion cells and one change used show
    /// "Changes left: 1" and a standing of 4 / 3.
    /// </summary>
    private void UpdateTexts()
    {        
        int playerScore = 0;
        int companionScore = 0;

        for (int x = 0; x < board.GetLength(0); x++)
        {
            for (int y = 0; y < board.GetLength(1); y++)
            {
                if (board[x,y].GetComponent<CardTablePlaceUi>().owner == CardTablePlaceUi.Owner.PLAYER)
                {
                    playerScore += 1;
                } else if (board[x,y].GetComponent<CardTablePlaceUi>().owner == CardTablePlaceUi.Owner.COMPANION)
                {
                    companionScore += 1;
                }
            }
        }

        changesLeftText.text = "Changes left: " + (maxCardChangeAllowed - cardsChanged);
        currentStandingText.text = "Current standing: <color=#00FF21FF>" + playerScore + "</color> / <color=#ff0000>" + companionScore + "</color>";
    }

    /// <summary>
    /// Must run before StartNewGame for each match. It rebuilds the draw pile that dealing
    /// consumes, sets which stake buttons can be pressed, clears the table and opens the stake
    /// popup.
    /// </summary>
    public void InitGame()
    {
        changesLeftText.text = string.Empty;
        currentStandingText.text = string.Empty;
        gameTypeText.text = string.Empty;

        playerCardIds.Clear();
        
        // Expands counts into one id per copy, so {1: 2, 4: 1} becomes [1, 1, 4]. The order
        // follows the dictionary and has no effect, because every draw picks a random index.
        foreach (KeyValuePair<int,int> kvp in cardsInPlayingDeck)
        {
            for (int i = 1; i <= kvp.Value; i++)
            {
                playerCardIds.Add(kvp.Key);
            }
        }
        
        companionImage.sprite = GameManager.instance.atlasAvatars.GetSprite(companion.iconPath);
        gameTypePopupInfoText.text =
            "Companion willing to risk " + GameManager.ToScientificString(GetGoldAmountToRisk()) +
            " gold.\nYou need the same amount to play in gold.";

        // The gold button is enabled only when the player holds at least the companion's stake.
        // GameTypeSelected repeats this check when the button is pressed.
        if (GetGoldAmountToRisk() <= GameManager.instance.GetGoldAmount())
        {
            selectGameTypePopupGoldButton.interactable = true;
        }
        else
        {
            selectGameTypePopupGoldButton.interactable = false;
        }

        // Card mode needs at least ten copies in the pile: five for the opening hand and five left
        // for refills and changes.
        if (playerCardIds.Count >= 10)
        {
            selectGameTypePopupCardButton.interactable = true;
        }
        else
        {
            selectGameTypePopupCardButton.interactable = false;
        }

        ResetTable();
        GameManager.instance.ShowTransformWithAnimation(selectGameTypePopup);
    }
    
    /// <summary>
    /// Companion ids below 1 are raised to 1, so id 0 plays at level 1, the lowest rarity tier in
    /// SelectCompanionCards.
    /// </summary>
    public int GetDifficultyLevelByCompanion(Companion _companion)
    {
        return Mathf.Max(_companion.id, 1);
    }

    /// <summary>
    /// The stake is the companion's GetNextXLevelCost(10), and the player must put up the same
    /// amount to play for gold.
    /// </summary>
    public double GetGoldAmountToRisk()
    {
        return companion.GetNextXLevelCost(10);
    }

    /// <summary>
    /// Ends the match at once by pushing cardsPlaced past 15. The result is scored from the cells
    /// each side owns at that moment, so it counts as a win only if the player leads.
    /// </summary>
    public void TempWin()
    {
        cardsPlaced = 20;
        CheckGameOver();
    }

    /// <summary>
    /// Only the first pick counts. Later clicks return early, so exactly one card is granted per
    /// win; StartNewGame clears the flag for the next match.
    /// </summary>
    public void CardSelectedAtWinPopup(int _index)
    {
        if (cardSelectedAtWinPopup)
        {
            return;
        }

        cardSelectedAtWinPopup = true;
        
        
        GameObject card = Instantiate(cardPrefab, cardPrefab.transform.position, cardPrefab.transform.rotation);
        card.transform.SetParent(gameOverWinPopupCardContainer.transform, false);
        
        card.transform.localScale = new Vector3(0.54f, 0.54f, 0.54f);

        // The index only decides which back is replaced by the face-up card. The card itself is
        // drawn at random further down, whichever back was clicked.
        if (_index == 0)
        {
            card.GetComponent<RectTransform>().anchoredPosition = gameOverWinPopupCardBack1.GetComponent<RectTransform>().anchoredPosition;
            gameOverWinPopupCardBack1.SetActive(false);
        }   
        
        if (_index == 1)
        {
            card.GetComponent<RectTransform>().anchoredPosition = gameOverWinPopupCardBack2.GetComponent<RectTransform>().anchoredPosition;
            gameOverWinPopupCardBack2.SetActive(false);
        }   
        
        if (_index == 2)
        {
            card.GetComponent<RectTransform>().anchoredPosition = gameOverWinPopupCardBack3.GetComponent<RectTransform>().anchoredPosition;
            gameOverWinPopupCardBack3.SetActive(false);
        }   
        
        if (_index == 3)
        {
            card.GetComponent<RectTransform>().anchoredPosition = gameOverWinPopupCardBack4.GetComponent<RectTransform>().anchoredPosition;
            gameOverWinPopupCardBack4.SetActive(false);
        }

        // After one pick all four backs stop responding, in addition to the flag check at the top.
        gameOverWinPopupCardBack1.GetComponent<Button>().interactable = false;
        gameOverWinPopupCardBack2.GetComponent<Button>().interactable = false;
        gameOverWinPopupCardBack3.GetComponent<Button>().interactable = false;
        gameOverWinPopupCardBack4.GetComponent<Button>().interactable = false;

        // Drawn from the companion's remaining, unplayed cards. Only its id is passed on to
        // AddCardToPlayerDeck, so later matches deal the catalogue version of the card.
        Card randomCard = dealedCompanionCards[UnityEngine.Random.Range(0, dealedCompanionCards.Count)];
        card.GetComponent<CardUi>().card = randomCard;
        card.GetComponent<CardUi>().used = true;
        card.GetComponent<CardUi>().SetOwnerToPlayerAtInit();
        card.GetComponent<CardUi>().Init();
        AddCardToPlayerDeck(randomCard.id);
        // The OK button is enabled only here, after a card is granted; ResetGameOverPopups
        // disables it again for the next match.
        gameOverWinPopupOkayButton.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Takes one copy of the card. When the last copy goes, the key is dropped, so cardsOwned never
    /// holds a zero count. The playing deck never keeps more copies than are owned.
    /// </summary>
    public void RemoveCardFromPlayerDeck(int _cardId)
    {
        if (cardsOwned.ContainsKey(_cardId))
        {
            if (cardsOwned[_cardId] > 1)
            {
                cardsOwned[_cardId] = (cardsOwned[_cardId] -1);
            }
            else
            {
                cardsOwned.Remove(_cardId);
            }

            // TryGetValue leaves owned at 0 when the key was just removed. Example: owned 2 and
            // deck 2 become owned 1 and deck 1; owned 1 and deck 1 remove the key from both
            // dictionaries.
            cardsOwned.TryGetValue(_cardId, out int owned);
            if (cardsInPlayingDeck.ContainsKey(_cardId) && cardsInPlayingDeck[_cardId] > owned)
            {
                cardsInPlayingDeck[_cardId] = owned;
                if (owned == 0)
                {
                    cardsInPlayingDeck.Remove(_cardId);
                }
            }
        }
        else
        {
            Debug.Log("Card NOT FOUND!");
        }
    }

    
    /// <summary>
    /// Adds to the owned copies only. The new copy joins the draw pile only once cardsInPlayingDeck
    /// also counts it.
    /// </summary>
    public void AddCardToPlayerDeck(int _cardId)
    {
        if (cardsOwned.ContainsKey(_cardId))
        {
            cardsOwned[_cardId] = (cardsOwned[_cardId] +1);
        }
        else
        {
            cardsOwned.Add(_cardId, 1);
        }
    }

    /// <summary>
    /// Called from the stake popup, so it hides that popup as well as the panel; no match has
    /// started at this point.
    /// </summary>
    public void CloseCardGame()
    {
        GameManager.instance.mainCamera.enabled = true;
        GameManager.instance.HideTransformWithAnimation(selectGameTypePopup);
        GameManager.instance.CloseCardGamePanel();
    }

    /// <summary>
    /// Stores the stake and starts the match. If the player picks gold without enough of it, an
    /// alert is shown and the method returns before StartNewGame, leaving the popup open. An int
    /// that matches no GameType still hides the popup and starts a match with the previous
    /// gameType.
    /// </summary>
    public void GameTypeSelected(int _type)
    {
        if (_type == (int)GameType.GOLD)
        {
            if (GameManager.instance.GetGoldAmount() < GetGoldAmountToRisk())
            {
                GameManager.instance.OpenCommonAlertPopup("Sorry, you don't have enough gold.");
                return;
            }

            goldAmountToRisk = GetGoldAmountToRisk();
            gameType = GameType.GOLD;
            gameTypeText.text = "Game Type: Gold (" + GameManager.ToScientificString(goldAmountToRisk) + ")";
        } else if (_type == (int)GameType.CARD)
        {
            gameType = GameType.CARD;
            gameTypeText.text = "Game Type: Card";
        }
        else if (_type == (int)GameType.PRACTICE)
        {
            gameType = GameType.PRACTICE;
            gameTypeText.text = "Game Type: Practice";
        }

        GameManager.instance.HideTransformWithAnimation(selectGameTypePopup);
        StartNewGame();
    }

    /// <summary>
    /// Puts back the card backs and takes away the cards shown by the last match's result popups,
    /// so the next win can pick a card again.
    /// </summary>
    void ResetGameOverPopups()
    {
        foreach (GameObject cardBack in new[] { gameOverWinPopupCardBack1, gameOverWinPopupCardBack2, gameOverWinPopupCardBack3, gameOverWinPopupCardBack4 })
        {
            cardBack.SetActive(true);
            cardBack.GetComponent<Button>().interactable = true;
        }
        gameOverWinPopupOkayButton.GetComponent<Button>().interactable = false;
        // The loss popup's single back is restored too, because a card loss hides it.
        gameOverLostPopupCardBack1.SetActive(true);

        // Passing true to GetComponentsInChildren also finds inactive cards. Destroy removes them
        // at the end of the frame.
        foreach (CardUi cardUi in gameOverWinPopupCardContainer.GetComponentsInChildren<CardUi>(true))
        {
            Destroy(cardUi.gameObject);
        }
        foreach (CardUi cardUi in gameOverLostPopupCardContainer.GetComponentsInChildren<CardUi>(true))
        {
            Destroy(cardUi.gameObject);
        }
    }

    /// <summary>
    /// Selects a hand card by slot index. Clicking the slot that is already selected skips the
    /// deselect step and only shows its change button again while changes remain.
    /// </summary>
    public void PlayerSelectCardInHand(GameObject _cardGO, int _index)
    {
        // if we selected another card with one that was previously selected we need to deselect the first one
        if (_index != playerSelectedCardIndex && playerSelectedCardIndex != -1)
        {
            // The previous selection is found by CardUi.index, because playerSelectedCardIndex
            // stores a slot number and not the object.
            CardUi[] cardsInHand = playerHandContainer.transform.GetComponentsInChildren<CardUi>();

            foreach (CardUi cui in cardsInHand)
            {
                if (cui.index == playerSelectedCardIndex)
                {
                    cui.DeselectAnimate();
                    changeButtons[playerSelectedCardIndex].SetActive(false);
                }
            }
        }

        playerSelectedCard = _cardGO;
        playerSelectedCardIndex = _index;

        if (cardsChanged < maxCardChangeAllowed)
        {
            changeButtons[_index].SetActive(true);
        }
    }

    /// <summary>
    /// Each change uses one of maxCardChangeAllowed changes, which is two per match. The new card
    /// comes from the draw pile, and the old one is not put back; with the pile empty nothing
    /// changes.
    /// </summary>
    public void PlayerChangeCardAtSlotIndex(int index)
    {
        if (cardsChanged >= maxCardChangeAllowed || playerCardIds.Count == 0)
        {
            return;
        }

        // The counter and the label update before the swap. Once the count reaches two,
        // PlayerSelectCardInHand stops showing change buttons.
        cardsChanged++;
        UpdateTexts();
        changeButtons[index].SetActive(false);

        CardUi[] cardsInHand = playerHandContainer.transform.GetComponentsInChildren<CardUi>();

        foreach (CardUi cui in cardsInHand)
        {
            if (cui.index == index)
            {
                // Only the first card found in that slot is passed to ChangeCard. The replacement
                // is spawned separately below.
                cui.ChangeCard();
                break;
            }
        }

        {
            // This is the same draw as the refill after a placement: pick an index, deal that id,
            // then remove it so the copy cannot be drawn twice.
            int cardIndex = UnityEngine.Random.Range(0, playerCardIds.Count);
            DealNewCardToSlotIndex(index, GetCardById(playerCardIds[cardIndex]));
            playerCardIds.RemoveAt(cardIndex);
        }
    }
    
    /// <summary>
    /// Spawns a face-up player card 400 units below its slot and slides it up over 0.3 s. The
    /// CardUi index ties it to its slot, its change button and later refills. Callers remove the id
    /// from the draw pile themselves.
    /// </summary>
    public void DealNewCardToSlotIndex(int index, Card card)
    {
        GameObject cardGameObject = Instantiate(cardPrefab, cardPrefab.transform.position, cardPrefab.transform.rotation);
        cardGameObject.transform.SetParent(playerHandContainer.transform, false);
        cardGameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        cardGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(playerSlots[index].anchoredPosition.x, playerSlots[index].anchoredPosition.y - 400.0f);
        cardGameObject.GetComponent<CardUi>().card = card;
        cardGameObject.GetComponent<CardUi>().index = index;
        cardGameObject.GetComponent<CardUi>().SetOwnerToPlayerAtInit();
        cardGameObject.GetComponent<CardUi>().Init();

        cardGameObject.GetComponent<RectTransform>().DOAnchorPosY(playerSlots[index].anchoredPosition.y, 0.3f);
    }
    /// <summary>
    /// Creates a face-down companion back 400 units above its slot. SetSiblingIndex puts it at
    /// child index i for slot i, which HandleEnemyTurn relies on when it takes GetChild(index) as
    /// that slot's back.
    /// </summary>
    public void DealNewCardForCompanionToSlotIndex(int index)
    {
        GameObject cardGameObject = Instantiate(cardPrefabCompanion, cardPrefabCompanion.transform.position, cardPrefabCompanion.transform.rotation);
        cardGameObject.transform.SetParent(companionHandContainer.transform, false);
        cardGameObject.transform.SetSiblingIndex(index);
        cardGameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        cardGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(companionSlots[index].anchoredPosition.x, companionSlots[index].anchoredPosition.y + 400.0f);
        cardGameObject.GetComponent<RectTransform>().DOAnchorPosY(companionSlots[index].anchoredPosition.y, 0.3f);
    }

    /// <summary>
    /// Defaults the opponent to the first companion and fills board from the inspector cells. board
    /// must be filled before InitGame, because ResetTable walks every cell.
    /// </summary>
    void Start()
    {
        companion = GameManager.instance.companions[0];
        board[0,0] = row1Column1;        
        board[1,0] = row1Column2;        
        board[2,0] = row1Column3;        
        board[3,0] = row1Column4;        
        board[4,0] = row1Column5;     
        board[0,1] = row2Column1;        
        board[1,1] = row2Column2;        
        board[2,1] = row2Column3;        
        board[3,1] = row2Column4;        
        board[4,1] = row2Column5;        
        board[0,2] = row3Column1;        
        board[1,2] = row3Column2;        
        board[2,2] = row3Column3;        
        board[3,2] = row3Column4;        
        board[4,2] = row3Column5;        
    }

    void DebugBoard()
    {
        for (int x = 0; x < board.GetLength(0); x++)
        {
            string debugRow = string.Empty;

            for (int y = 0; y < board.GetLength(1); y++)
            {
                board[x, y].GetComponent<CardTablePlaceUi>();
            }
         
            Debug.Log(debugRow);   
        }
    }

    /// <summary>
    /// Always deals ten cards, and the mix of rarities gets stronger in steps of the difficulty
    /// level: up to 2, up to 4, up to 8, up to 14, up to 20, then above. GetCardByRarity returns
    /// copies, so bonuses won in a match stay off the catalogue; the same card can appear more than
    /// once.
    /// </summary>
    void SelectCompanionCards()
    {
        // Appends to dealedCompanionCards without clearing it. StartNewGame clears the list first
        // and sets random, which GetCardByRarity needs for its seeded draws.
        int level = GetDifficultyLevelByCompanion(companion);
        
        // Example: companion id 3 gives level 3, which falls in the second tier of seven common
        // and three uncommon cards.
        if (level <= 2)
        {
            // 100% common card
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
        } else if (level <= 4)
        {
            // 70% common + 30% uncommon
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.UNCOMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.UNCOMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.UNCOMMON));
        } else if (level <= 8)
        {
            // 40% common + 30% uncommon + 30% rare
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.UNCOMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.UNCOMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.UNCOMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.RARE));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.RARE));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.RARE));
        }else if (level <= 14)
        {
            // 20% common + 20% uncommon + 40% rare + 20% epic
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.UNCOMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.UNCOMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.RARE));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.RARE));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.RARE));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.RARE));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.EPIC));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.EPIC));
        }else if (level <= 20)
        {
            // 20% common + 30% uncommon + 20% rare + 10% epic + 20% legendary
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.UNCOMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.UNCOMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.UNCOMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.RARE));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.RARE));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.EPIC));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.LEGENDARY));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.LEGENDARY));
        }else
        {
            // 20% common + 20% rare + 30% epic + 20% legendary + 10% ancient
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.COMMON));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.RARE));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.RARE));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.EPIC));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.EPIC));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.EPIC));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.LEGENDARY));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.LEGENDARY));
            dealedCompanionCards.Add(GetCardByRarity(Card.Rarity.ANCIENT));
        }
    }

    /// <summary>
    /// Clears both hands, every cell's card and owner, and the placed cards, then zeroes the
    /// per-match counters. InitGame and StartNewGame both call it, so the stake popup opens over an
    /// empty table.
    /// </summary>
    public void ResetTable()
    {
        foreach (Transform child in companionHandContainer.transform)
        {
            Destroy(child.gameObject);
        }
        
        foreach (Transform child in playerHandContainer.transform)
        {
            Destroy(child.gameObject);
        }
        
        for (int x = 0; x < board.GetLength(0); x++)
        {
            for (int y = 0; y < board.GetLength(1); y++)
            {
                // An EMPTY owner is what IsPlaceEmpty, the capture estimate and the rank scores
                // read as a free cell.
                board[x,y].GetComponent<CardTablePlaceUi>().cardUi = null;                
                board[x,y].GetComponent<CardTablePlaceUi>().owner = CardTablePlaceUi.Owner.EMPTY;
            }
        }

        foreach (Transform child in placedCardsContainer.transform)
        {
            Destroy(child.gameObject);
        }

        cardsChanged = 0;
        cardsPlaced = 0;
        cardsPlacedByPlayer = 0;
        playerSelectedCardIndex = -1;
        companionSelectedCardIndex = -1;
        UpdateTexts();        
    }
    
    /// <summary>
    /// Expects InitGame to have rebuilt playerCardIds, since it takes five ids from the pile for
    /// the opening hand. Seeding random with the companion id gives SelectCompanionCards the same
    /// ten cards for that companion in every match.
    /// </summary>
    public void StartNewGame()
    {
        random = new System.Random(companion.id);
        cardSelectedAtWinPopup = false;
        // A companion move still scheduled by the last match must not play in this one.
        CancelInvoke("HandleEnemyTurn");
        // The previous match's popups are restored before dealing, so a new win can pick a card
        // again.
        ResetGameOverPopups();
        closeButtonAfterMatch.SetActive(false);
        giveUpButton.SetActive(true);
        dealedPlayerCards.Clear();
        
        for (int i = 1; i <= 5; i++)
        {
            int cardIndex = UnityEngine.Random.Range(0, playerCardIds.Count);
            dealedPlayerCards.Add(GetCardById(playerCardIds[cardIndex]));
            playerCardIds.RemoveAt(cardIndex);
        }
        
        dealedCompanionCards.Clear();
        SelectCompanionCards();
        
        // Runs after the companion's cards are chosen but before any hand objects are created,
        // because it destroys everything in both hand containers.
        ResetTable();

        for (int i = 0; i <= 4; i++)
        {
            DealNewCardForCompanionToSlotIndex(i);
        }
        
        for (int i = 0; i <= 4; i++)
        {
            DealNewCardToSlotIndex(i, dealedPlayerCards[i]);
        }
        
        // The player always moves first. With fifteen cells and strict alternation, the player
        // places eight cards and the companion seven.
        gameState = GameState.PLAYER_TURN;
        UpdateGameStateText();
    }

    /// <summary>
    /// Each cell has its own handler for the UI buttons and passes its cell and its [column, row]
    /// indices. For example, row 2, column 4 passes (3, 1).
    /// </summary>
    public void Row1Column1Selected()
    {
        TablePlaceSelected(row1Column1, 0, 0);
    }
    public void Row1Column2Selected()
    {
        TablePlaceSelected(row1Column2, 1, 0);
    }
    public void Row1Column3Selected()
    {
        TablePlaceSelected(row1Column3, 2, 0);
    }
    public void Row1Column4Selected()
    {
        TablePlaceSelected(row1Column4, 3, 0);
    }
    public void Row1Column5Selected()
    {
        TablePlaceSelected(row1Column5, 4, 0);
    }
    public void Row2Column1Selected()
    {
        TablePlaceSelected(row2Column1, 0, 1);
    }
    public void Row2Column2Selected()
    {
        TablePlaceSelected(row2Column2, 1, 1);
    }
    public void Row2Column3Selected()
    {
        TablePlaceSelected(row2Column3, 2, 1);
    }
    public void Row2Column4Selected()
    {
        TablePlaceSelected(row2Column4, 3, 1);
    }
    public void Row2Column5Selected()
    {
        TablePlaceSelected(row2Column5, 4, 1);
    }
    public void Row3Column1Selected()
    {
        TablePlaceSelected(row3Column1, 0, 2);
    }
    public void Row3Column2Selected()
    {
        TablePlaceSelected(row3Column2, 1, 2);
    }
    public void Row3Column3Selected()
    {
        TablePlaceSelected(row3Column3, 2, 2);
    }
    public void Row3Column4Selected()
    {
        TablePlaceSelected(row3Column4, 3, 2);
    }
    public void Row3Column5Selected()
    {
        TablePlaceSelected(row3Column5, 4, 2);
    }

    /// <summary>
    /// Checks each neighbour that exists on the board for element bonuses with the card just placed
    /// at (lastX, lastY). This runs before the captures, so a neighbour that is about to be flipped
    /// still belongs to the other side and gets no bonus from this card.
    /// </summary>
    void HandleElements(int lastX, int lastY)
    {
        if (lastX <= 3)
        {
            HandleRightElement(lastX, lastY);
        }

        if (lastX >= 1)
        {
            HandleLeftElement(lastX, lastY);
        }

        if (lastY <= 1)
        {
            HandleBottomElement(lastX, lastY);
        }

        if (lastY >= 1)
        {
            HandleTopElement(lastX, lastY);
        }
    }

    /// <summary>
    /// Compares with the cell above (y - 1), and only same-owner pairs count. Two fire cards both
    /// gain an attack bonus and two water cards both gain a defence bonus. A placed card gains one
    /// bonus per matching neighbour, so a fire card placed between two friendly fire cards gains
    /// two, and each neighbour gains one.
    /// </summary>
    void HandleTopElement(int x, int y)
    {
        var placedCard = board[x, y].GetComponent<CardTablePlaceUi>().cardUi.card;
        var currentPlace = board[x, y].GetComponent<CardTablePlaceUi>();
        var targetPlace = board[x, y - 1].GetComponent<CardTablePlaceUi>();
        
        
        if (targetPlace.cardUi != null && targetPlace.owner == currentPlace.owner )
        {
            if (targetPlace.cardUi.card.isFire && placedCard.isFire)
            {
                targetPlace.cardUi.AddAttackBonus();
                currentPlace.cardUi.AddAttackBonus();
            }

            if (targetPlace.cardUi.card.isWater && placedCard.isWater)
            {
                targetPlace.cardUi.AddDefenseBonus();
                currentPlace.cardUi.AddDefenseBonus();
            }        
        }
    }

    /// <summary>
    /// Same rule as HandleTopElement, applied to the cell below (y + 1); it is called only when y
    /// &lt;= 1.
    /// </summary>
    void HandleBottomElement(int x, int y)
    {
        var placedCard = board[x, y].GetComponent<CardTablePlaceUi>().cardUi.card;
        var currentPlace = board[x, y].GetComponent<CardTablePlaceUi>();
        var targetPlace = board[x, y + 1].GetComponent<CardTablePlaceUi>();
        
        if (targetPlace.cardUi != null && targetPlace.owner == currentPlace.owner)
        {
            if (targetPlace.cardUi.card.isFire && placedCard.isFire)
            {
                targetPlace.cardUi.AddAttackBonus();
                currentPlace.cardUi.AddAttackBonus();
            }

            if (targetPlace.cardUi.card.isWater && placedCard.isWater)
            {
                targetPlace.cardUi.AddDefenseBonus();
                currentPlace.cardUi.AddDefenseBonus();
            }
        }
    }

    /// <summary>
    /// Same rule as HandleTopElement, applied to the cell to the right (x + 1); it is called only
    /// when x &lt;= 3.
    /// </summary>
    void HandleRightElement(int x, int y)
    {
        var placedCard = board[x, y].GetComponent<CardTablePlaceUi>().cardUi.card;
        var currentPlace = board[x, y].GetComponent<CardTablePlaceUi>();
        var targetPlace = board[x + 1, y].GetComponent<CardTablePlaceUi>();
        
        if (targetPlace.cardUi != null && targetPlace.owner == currentPlace.owner)
        {
            if (targetPlace.cardUi.card.isFire && placedCard.isFire)
            {
                targetPlace.cardUi.AddAttackBonus();
                currentPlace.cardUi.AddAttackBonus();
            }

            if (targetPlace.cardUi.card.isWater && placedCard.isWater)
            {
                targetPlace.cardUi.AddDefenseBonus();
                currentPlace.cardUi.AddDefenseBonus();
            }
        }
    }

    /// <summary>
    /// Same rule as HandleTopElement, applied to the cell to the left (x - 1); it is called only
    /// when x &gt;= 1.
    /// </summary>
    void HandleLeftElement(int x, int y)
    {
        var placedCard = board[x, y].GetComponent<CardTablePlaceUi>().cardUi.card;
        var currentPlace = board[x, y].GetComponent<CardTablePlaceUi>();
        var targetPlace = board[x - 1, y].GetComponent<CardTablePlaceUi>();
        
        if (targetPlace.cardUi != null && targetPlace.owner == currentPlace.owner)
        {
            if (targetPlace.cardUi.card.isFire && placedCard.isFire)
            {
                targetPlace.cardUi.AddAttackBonus();
                currentPlace.cardUi.AddAttackBonus();
            }

            if (targetPlace.cardUi.card.isWater && placedCard.isWater)
            {
                targetPlace.cardUi.AddDefenseBonus();
                currentPlace.cardUi.AddDefenseBonus();
            }
        }
    }

    /// <summary>
    /// Resolves one placement: bonuses first, then captures on each side that exists, then the turn
    /// passes. The captures read gameState before it flips, so the side that just moved takes the
    /// cells.
    /// </summary>
    void HandleCardFight(int lastX, int lastY)
    {
        HandleElements(lastX, lastY);

        if (lastX <= 3)
        {
            HandleRight(lastX, lastY);
        }

        if (lastX >= 1)
        {
            HandleLeft(lastX, lastY);
        }

        if (lastY <= 1)
        {
            HandleBottom(lastX, lastY);
        }

        if (lastY >= 1)
        {
            HandleTop(lastX, lastY);
        }

        // The companion's move is scheduled 1.5 s later through Invoke, and StartNewGame cancels
        // it if a new match begins first. After the companion moves, control returns to the player
        // with no delay.
        if (gameState == GameState.PLAYER_TURN)
        {
            gameState = GameState.COMPANION_TURN;
            Invoke("HandleEnemyTurn", 1.5f);
        }
        else if (gameState == GameState.COMPANION_TURN)
        {
            gameState = GameState.PLAYER_TURN;
        }

        UpdateGameStateText();
        UpdateTexts();
        // Runs after the turn has flipped. On the player's fifteenth placement, HandleEnemyTurn is
        // already scheduled, but it returns early because GameOver has set GAME_OVER by the time
        // it fires.
        CheckGameOver();
    }

    void CheckGameOver()
    {
        if (cardsPlaced >= 15)
        {
            GameOver();
        }
    }

    /// <summary>
    /// Takes the left neighbour when this card's left value is strictly greater than that
    /// neighbour's right value; equal values leave it alone. Example: aL 7 against a neighbour's aR
    /// 5 flips the neighbour to the mover, while aL 5 against aR 5 does not. A neighbour already
    /// owned by the mover is not reassigned.
    /// </summary>
    void HandleLeft(int x, int y)
    {
        Card currentCard = board[x, y].GetComponent<CardTablePlaceUi>().cardUi.card;

        if (board[x - 1, y].GetComponent<CardTablePlaceUi>().cardUi != null)
        {
            if (currentCard.GetaL() > board[x - 1, y].GetComponent<CardTablePlaceUi>().cardUi.card.GetaR())
            {
                if (gameState == GameState.PLAYER_TURN)
                {
                    if (board[x - 1, y].GetComponent<CardTablePlaceUi>().owner != CardTablePlaceUi.Owner.PLAYER)
                    {
                        board[x - 1, y].GetComponent<CardTablePlaceUi>().owner = CardTablePlaceUi.Owner.PLAYER;
                        board[x - 1, y].GetComponent<CardTablePlaceUi>().cardUi.SetOwnerToPlayer();
                    }
                }
                else
                {
                    if (board[x - 1, y].GetComponent<CardTablePlaceUi>().owner != CardTablePlaceUi.Owner.COMPANION)
                    {
                        board[x - 1, y].GetComponent<CardTablePlaceUi>().owner = CardTablePlaceUi.Owner.COMPANION;
                        board[x - 1, y].GetComponent<CardTablePlaceUi>().cardUi.SetOwnerToCompanion();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mirror of HandleLeft: this card's right value against the right neighbour's left value,
    /// strictly greater to capture.
    /// </summary>
    void HandleRight(int x, int y)
    {
        Card currentCard = board[x, y].GetComponent<CardTablePlaceUi>().cardUi.card;

        if (board[x + 1, y].GetComponent<CardTablePlaceUi>().cardUi != null &&
            currentCard.GetaR() > board[x + 1, y].GetComponent<CardTablePlaceUi>().cardUi.card.GetaL())
        {
            if (gameState == GameState.PLAYER_TURN)
            {
                if (board[x + 1, y].GetComponent<CardTablePlaceUi>().owner != CardTablePlaceUi.Owner.PLAYER)
                {
                    board[x + 1, y].GetComponent<CardTablePlaceUi>().owner = CardTablePlaceUi.Owner.PLAYER;
                    board[x + 1, y].GetComponent<CardTablePlaceUi>().cardUi.SetOwnerToPlayer();
                }
            }
            else
            {
                if (board[x + 1, y].GetComponent<CardTablePlaceUi>().owner != CardTablePlaceUi.Owner.COMPANION)
                {
                    board[x + 1, y].GetComponent<CardTablePlaceUi>().owner = CardTablePlaceUi.Owner.COMPANION;
                    board[x + 1, y].GetComponent<CardTablePlaceUi>().cardUi.SetOwnerToCompanion();
                }
            }
        }
    }


    /// <summary>
    /// This card's bottom value against the top value of the card below (y + 1), strictly greater
    /// to capture.
    /// </summary>
    void HandleBottom(int x, int y)
    {
        Card currentCard = board[x, y].GetComponent<CardTablePlaceUi>().cardUi.card;

        if (board[x, y + 1].GetComponent<CardTablePlaceUi>().cardUi != null &&
            currentCard.GetaB() > board[x, y + 1].GetComponent<CardTablePlaceUi>().cardUi.card.GetaT())
        {
            if (gameState == GameState.PLAYER_TURN)
            {
                if (board[x, y + 1].GetComponent<CardTablePlaceUi>().owner != CardTablePlaceUi.Owner.PLAYER)
                {
                    board[x, y + 1].GetComponent<CardTablePlaceUi>().owner = CardTablePlaceUi.Owner.PLAYER;
                    board[x, y + 1].GetComponent<CardTablePlaceUi>().cardUi.SetOwnerToPlayer();
                }
            }
            else
            {
                if (board[x, y + 1].GetComponent<CardTablePlaceUi>().owner != CardTablePlaceUi.Owner.COMPANION)
                {
                    board[x, y + 1].GetComponent<CardTablePlaceUi>().owner = CardTablePlaceUi.Owner.COMPANION;
                    board[x, y + 1].GetComponent<CardTablePlaceUi>().cardUi.SetOwnerToCompanion();
                }
            }
        }
    }

    /// <summary>
    /// This card's top value against the bottom value of the card above (y - 1), strictly greater
    /// to capture.
    /// </summary>
    void HandleTop(int x, int y)
    {
        Card currentCard = board[x, y].GetComponent<CardTablePlaceUi>().cardUi.card;

        if (board[x, y - 1].GetComponent<CardTablePlaceUi>().cardUi != null &&
            currentCard.GetaT() > board[x, y - 1].GetComponent<CardTablePlaceUi>().cardUi.card.GetaB())
        {
            if (gameState == GameState.PLAYER_TURN)
            {
                if (board[x, y - 1].GetComponent<CardTablePlaceUi>().owner != CardTablePlaceUi.Owner.PLAYER)
                {
                    board[x, y - 1].GetComponent<CardTablePlaceUi>().owner = CardTablePlaceUi.Owner.PLAYER;
                    board[x, y - 1].GetComponent<CardTablePlaceUi>().cardUi.SetOwnerToPlayer();
                }
            }
            else
            {
                if (board[x, y - 1].GetComponent<CardTablePlaceUi>().owner != CardTablePlaceUi.Owner.COMPANION)
                {
                    board[x, y - 1].GetComponent<CardTablePlaceUi>().owner = CardTablePlaceUi.Owner.COMPANION;
                    board[x, y - 1].GetComponent<CardTablePlaceUi>().cardUi.SetOwnerToCompanion();
                }
            }
        }
    }

    /// <summary>
    /// Places the selected hand card on a cell during the player's turn. The cell's card and owner
    /// are set immediately, before the 0.4 s flight, so the cell reads as taken at once. Counting,
    /// refilling and the fight wait until the tween finishes.
    /// </summary>
    private void TablePlaceSelected(GameObject placeGo, int x = 0, int y = 0)
    {
        if (gameState != GameState.PLAYER_TURN)
        {
            return;
        }
        
        // A card already placed keeps the selection until its move ends, so it claims one cell.
        if (playerSelectedCard != null && !playerSelectedCard.GetComponent<CardUi>().used)
        {
            if (IsPlaceEmpty(placeGo))
            {
                playerSelectedCard.transform.SetParent(placedCardsContainer.transform);
                placeGo.GetComponent<CardTablePlaceUi>().cardUi = playerSelectedCard.GetComponent<CardUi>();
                placeGo.GetComponent<CardTablePlaceUi>().owner = CardTablePlaceUi.Owner.PLAYER;
                playerSelectedCard.GetComponent<CardUi>().used = true;


                // The pop runs alongside the move: the scale jumps to 0.7, grows to 1.4 over 0.3 s
                // and settles to cardScale over 0.1 s, 0.4 s in all, the same length as the
                // flight.
                Sequence scaleSequence = DOTween.Sequence();

                playerSelectedCard.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                changeButtons[playerSelectedCardIndex].SetActive(false);
                AudioManager.instance.CardDeal();

                playerSelectedCard.GetComponent<RectTransform>()
                    .DOAnchorPos(placeGo.transform.GetComponent<RectTransform>().anchoredPosition, 0.4f)
                    .SetEase(Ease.OutCubic).OnComplete(() =>
                    {
                        // Clearing the selection here means a new card has to be chosen before the
                        // next placement.
                        playerSelectedCard = null;
                        cardsPlaced++;
                        cardsPlacedByPlayer++;
                        board[x, y] = placeGo;
                        
                        // Once the draw pile is empty, the slot stays empty.
                        if (playerCardIds.Count > 0)
                        {
                            int cardIndex = UnityEngine.Random.Range(0,  playerCardIds.Count);
                            // The refill goes into the slot the placed card came from, read from
                            // playerSelectedCardIndex when the tween finishes.
                            DealNewCardToSlotIndex(playerSelectedCardIndex, GetCardById(playerCardIds[cardIndex]));
                            playerCardIds.RemoveAt(cardIndex);
                        }
                        
                        HandleCardFight(x, y);
                    });
                scaleSequence.Append(playerSelectedCard.GetComponent<RectTransform>().DOScale(1.4f, 0.3f));
                scaleSequence.Append(playerSelectedCard.GetComponent<RectTransform>().DOScale(cardScale, 0.1f));
                scaleSequence.Play();
            }
            else
            {
                Debug.Log("van mar itt kartya");
            }
        }
    }
    
    /// <summary>
    /// Creates the face-up companion card at the world position of the back it replaces, then flies
    /// it to the cell. It is instantiated without a parent, and SetParent keeps its world position,
    /// so the flight starts from the hand slot. The back was destroyed earlier in the same frame,
    /// but Destroy is deferred to the end of the frame, so its transform is still readable here.
    /// </summary>
    private void TablePlaceSelectedByCompanion(GameObject placeGo, Card selectedCard, int x, int y, Transform transformForNewCard)
    {
        GameObject cardGameObject = Instantiate(cardPrefab, transformForNewCard.position, transformForNewCard.rotation);
        cardGameObject.GetComponent<CardUi>().card = selectedCard;
        cardGameObject.GetComponent<CardUi>().Init();
        cardGameObject.GetComponent<CardUi>().SetOwnerToCompanionAtInit();
        cardGameObject.GetComponent<CardUi>().used = true;
        placeGo.GetComponent<CardTablePlaceUi>().owner = CardTablePlaceUi.Owner.COMPANION;
        cardGameObject.transform.SetParent(placedCardsContainer.transform);

        cardGameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

        Sequence scaleSequence = DOTween.Sequence();
        placeGo.GetComponent<CardTablePlaceUi>().cardUi = cardGameObject.GetComponent<CardUi>();
        AudioManager.instance.CardDeal();

        cardGameObject.GetComponent<RectTransform>()
            .DOAnchorPos(placeGo.transform.GetComponent<RectTransform>().anchoredPosition, 0.4f)
            .SetEase(Ease.OutCubic).OnComplete(() =>
            {
                // Mirrors the player's completion: count the placement, put a new back in the slot
                // that was played from, then call HandleCardFight with gameState still
                // COMPANION_TURN. Captures therefore go to the companion, and the turn returns to
                // the player.
                cardsPlaced++;
                board[x, y] = placeGo;
                DealNewCardForCompanionToSlotIndex(companionSelectedCardIndex);

                HandleCardFight(x, y);
            });
        scaleSequence.Append(cardGameObject.GetComponent<RectTransform>().DOScale(1.4f, 0.3f));
        scaleSequence.Append(cardGameObject.GetComponent<RectTransform>().DOScale(cardScale, 0.1f));
        scaleSequence.Play();
    }

    /// <summary>
    /// Scores the match by counting owned cells, then applies the stake. Gold changes hands only in
    /// gold mode and a card is won or lost only in card mode; practice only shows a popup. A tie
    /// records no stats and changes nothing.
    /// </summary>
    void GameOver(bool isGiveUp = false)
    {
        gameState = GameState.GAME_OVER;
        UpdateGameStateText();
        int playerScore = 0;
        int companionScore = 0;

        for (int x = 0; x < board.GetLength(0); x++)
        {
            for (int y = 0; y < board.GetLength(1); y++)
            {
                if (board[x,y].GetComponent<CardTablePlaceUi>().owner == CardTablePlaceUi.Owner.PLAYER)
                {
                    playerScore += 1;
                } else if (board[x,y].GetComponent<CardTablePlaceUi>().owner == CardTablePlaceUi.Owner.COMPANION)
                {
                    companionScore += 1;
                }
            }
        }

        // A forfeit overrides the count with a 0 to 1 score, so it always lands in the loss branch
        // whatever the board shows.
        if (isGiveUp)
        {
            playerScore = 0;
            companionScore = 1;
        }

        if (playerScore > companionScore)
        {
            AddStatByKey("matchesWin", 1);

            if (gameType == GameType.GOLD)
            {
                AddStatByKey("moneyWin", goldAmountToRisk);
                gameOverWinPopupGoldText.text = "Earned " + GameManager.ToScientificString(goldAmountToRisk) + " gold.";
                GameManager.instance.EarnGold(goldAmountToRisk);
                GameManager.instance.ShowTransformWithAnimation(gameOverWinPopupGoldGo);
            }

            // The card itself is granted later, when the player picks a back in
            // CardSelectedAtWinPopup.
            if (gameType == GameType.CARD)
            {
                AddStatByKey("cardsWin", 1);
                GameManager.instance.ShowTransformWithAnimation(gameOverWinPopupCardGo);
            }
            
            if (gameType == GameType.PRACTICE)
            {
                GameManager.instance.ShowTransformWithAnimation(gameOverWinPopupPracticeGo);
            }
        } else if (playerScore < companionScore)
        {
            AddStatByKey("matchesLost", 1);

            if (gameType == GameType.GOLD)
            {
                gameOverLostPopupGoldText.text = "Lost " + GameManager.ToScientificString(goldAmountToRisk) + " gold.";
                AddStatByKey("moneyLost", goldAmountToRisk);
                GameManager.instance.SpendGold(goldAmountToRisk);
                GameManager.instance.ShowTransformWithAnimation(gameOverLostPopupGoldGo);
            }

            if (gameType == GameType.CARD)
            {
                // The lost card is shown where the loss popup's single back was, and that back is
                // hidden until ResetGameOverPopups restores it.
                GameObject card = Instantiate(cardPrefab, cardPrefab.transform.position, cardPrefab.transform.rotation);
                card.transform.SetParent(gameOverLostPopupCardContainer.transform, false);
                card.transform.localScale = new Vector3(0.54f, 0.54f, 0.54f);
                card.GetComponent<RectTransform>().anchoredPosition = gameOverLostPopupCardBack1.GetComponent<RectTransform>().anchoredPosition;
                gameOverLostPopupCardBack1.SetActive(false);

                // The lost card comes from the five opening cards, not from cards drawn later.
                // RemoveCardFromPlayerDeck takes one owned copy and trims the playing deck to
                // match.
                Card randomCard = dealedPlayerCards[UnityEngine.Random.Range(0, dealedPlayerCards.Count)];
                card.GetComponent<CardUi>().card = randomCard;
                card.GetComponent<CardUi>().used = true;
                card.GetComponent<CardUi>().SetOwnerToPlayerAtInit();
                card.GetComponent<CardUi>().Init();
                RemoveCardFromPlayerDeck(randomCard.id);
                AddStatByKey("cardsLost", 1);

                GameManager.instance.ShowTransformWithAnimation(gameOverLostPopupCardGo);
            }
            
            if (gameType == GameType.PRACTICE)
            {
                GameManager.instance.ShowTransformWithAnimation(gameOverLostPopupPracticeGo);
            }
        }
        else if (playerScore == companionScore)
        {
            GameManager.instance.ShowTransformWithAnimation(gameOverDrawPopupGo);
        }

        closeButtonAfterMatch.SetActive(true);
        giveUpButton.SetActive(false);
        GameManager.instance.UpdateDpsText();
    }

    //matchesWin, cardsWin, moneyWin, matchesLost, cardsLost, moneyLost
    private void AddStatByKey(string _key, double _amount)
    {
        if (companionCardGameStat.ContainsKey(companion.id) == false)
        {
            companionCardGameStat.Add(companion.id, new Dictionary<string, double>()
            {
                {"matchesWin", 0},
                {"cardsWin", 0},
                {"moneyWin", 0},
                {"matchesLost", 0},
                {"cardsLost", 0},
                {"moneyLost", 0}
            });    
        }

        companionCardGameStat[companion.id][_key] += _amount;
    }

    /// <summary>
    /// Hides all seven result popups, whichever one was shown.
    /// </summary>
    public void CloseGameOverPopup()
    {
        GameManager.instance.HideTransformWithAnimation(gameOverWinPopupGoldGo);
        GameManager.instance.HideTransformWithAnimation(gameOverWinPopupCardGo);
        GameManager.instance.HideTransformWithAnimation(gameOverWinPopupPracticeGo);
        GameManager.instance.HideTransformWithAnimation(gameOverLostPopupGoldGo);
        GameManager.instance.HideTransformWithAnimation(gameOverLostPopupCardGo);
        GameManager.instance.HideTransformWithAnimation(gameOverLostPopupPracticeGo);
        GameManager.instance.HideTransformWithAnimation(gameOverDrawPopupGo);
    }

    /// <summary>
    /// A cell counts as free if it has no card, its owner is EMPTY, or its card is missing or has
    /// id 0. Catalogue ids start at 1, so id 0 matches no catalogue card.
    /// </summary>
    bool IsPlaceEmpty(GameObject place)
    {
        if (place.GetComponent<CardTablePlaceUi>().cardUi == null)
        {
            return true;
        }
        else if (place.GetComponent<CardTablePlaceUi>().owner == CardTablePlaceUi.Owner.EMPTY)
        {
            return true;
        }
        else if (place.GetComponent<CardTablePlaceUi>().cardUi.card == null ||
                 place.GetComponent<CardTablePlaceUi>().cardUi.card.id == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Lists free cells as (column, row) vectors, column by column: (0,0), (0,1), (0,2), (1,0) and
    /// so on. Each companion turn comes after at most fourteen placements, so the list is never
    /// empty when HandleEnemyTurn indexes it.
    /// </summary>
    List<Vector2> GetEmptySpaces()
    {
        List<Vector2> allEmptySpaces = new List<Vector2>();

        for (int x = 0; x < board.GetLength(0); x++)
        {
            for (int y = 0; y < board.GetLength(1); y++)
            {
                if (IsPlaceEmpty(board[x, y]))
                {
                    allEmptySpaces.Add(new Vector2(x, y));
                }
            }
        }

        return allEmptySpaces;
    }

    /// <summary>
    /// Makes a greedy move: it tries every remaining card on every free cell and keeps the first
    /// pair that captures the most player cells. On a tie, the earlier card in the list wins, and
    /// for that card the earlier cell. If no capture is possible, it plays a random card on a
    /// random cell.
    /// </summary>
    void HandleEnemyTurn()
    {
        if (gameState == GameState.GAME_OVER)
        {
            return;
        }

        // Random fallback card, used when the search below finds no capture.
        var selectedCardIndex = UnityEngine.Random.Range(0, dealedCompanionCards.Count);
        Card selectedCard = dealedCompanionCards[selectedCardIndex];

        // The companion's hand shows five backs, so any slot from 0 to 4 can be emptied. The card
        // played is not tied to the slot that is chosen.
        var cardIndexInHand = UnityEngine.Random.Range(0, 5);
        companionSelectedCardIndex = cardIndexInHand;
        var transformForNewCard = companionHandContainer.transform.GetChild(cardIndexInHand).transform;
        Destroy(companionHandContainer.transform.GetChild(cardIndexInHand).gameObject);

        List<Vector2> emptySpaces = GetEmptySpaces();
        // Random fallback cell. It is also used when the 9-in-99 override below fires.
        var randomSpaceIndex = UnityEngine.Random.Range(0, emptySpaces.Count);
        Vector2 selectedEnemySpace = new Vector2();

        selectedEnemySpace.x = emptySpaces[randomSpaceIndex].x;
        selectedEnemySpace.y = emptySpaces[randomSpaceIndex].y;

        int maxCaptured = 0;
        int localIndex = 0;
        int cardIndex = -1;

        // The strict > keeps the first best pair. Example: if card 0 captures 1 at (1,0) and card
        // 2 also captures 1, card 0 stays; a card capturing 2 would replace it.
        foreach (Card card in dealedCompanionCards)
        {
            foreach (Vector2 space in emptySpaces)
            {
                int captured = GetCapturedCount(space, card);
                if (captured > maxCaptured)
                {
                    maxCaptured = captured;
                    selectedEnemySpace = new Vector2(space.x, space.y);
                    selectedCard = card;
                    cardIndex = localIndex;
                }
            }

            localIndex++;
        }

        // The chosen card leaves the list in both cases, so no card is played twice.
        if (cardIndex == -1)
        {
            dealedCompanionCards.RemoveAt(selectedCardIndex);
        }
        else
        {
            dealedCompanionCards.RemoveAt(cardIndex);
        }

        // Range(1, 100) yields 1 to 99, so the values 91 to 99, 9 chances in 99, send the chosen
        // card to the random cell. The best card is still the one played.
        if (UnityEngine.Random.Range(1, 100) > 90)
        {
            maxCaptured = 0;
        }

        if (maxCaptured == 0)
        {
            selectedEnemySpace.x = emptySpaces[randomSpaceIndex].x;
            selectedEnemySpace.y = emptySpaces[randomSpaceIndex].y;
        }

        TablePlaceSelectedByCompanion(board[(int) selectedEnemySpace.x, (int) selectedEnemySpace.y], selectedCard,
            (int) selectedEnemySpace.x, (int) selectedEnemySpace.y, transformForNewCard);
    }

    /// <summary>
    /// Predicts how many player-owned neighbours the card would flip from that cell, using the same
    /// strict comparisons as HandleLeft, HandleRight, HandleTop and HandleBottom. Each owner test
    /// comes before the card is read, so empty cells are never dereferenced. Example: a card with
    /// aR 6 beside a player card with aL 4 on its right counts 1; with aL 6 it counts 0.
    /// </summary>
    int GetCapturedCount(Vector2 space, Card card)
    {
        int capturedCount = 0;

        if (space.x >= 1 &&
            board[(int) space.x - 1, (int) space.y].GetComponent<CardTablePlaceUi>().owner ==
            CardTablePlaceUi.Owner.PLAYER && board[(int) space.x - 1, (int) space.y].GetComponent<CardTablePlaceUi>()
                .cardUi.card.GetaR() < card.GetaL())
        {
            capturedCount++;
        }

        if (space.x <= 3 && board[(int) space.x + 1, (int) space.y].GetComponent<CardTablePlaceUi>().owner ==
            CardTablePlaceUi.Owner.PLAYER && board[(int) space.x + 1, (int) space.y].GetComponent<CardTablePlaceUi>()
                .cardUi.card.GetaL() < card.GetaR())
        {
            capturedCount++;
        }

        if (space.y >= 1 &&
            board[(int) space.x, (int) space.y - 1].GetComponent<CardTablePlaceUi>().owner ==
            CardTablePlaceUi.Owner.PLAYER && board[(int) space.x, (int) space.y - 1].GetComponent<CardTablePlaceUi>()
                .cardUi.card.GetaB() < card.GetaT())
        {
            capturedCount++;
        }

        if (space.y <= 1 && board[(int) space.x, (int) space.y + 1].GetComponent<CardTablePlaceUi>().owner ==
            CardTablePlaceUi.Owner.PLAYER && board[(int) space.x, (int) space.y + 1].GetComponent<CardTablePlaceUi>()
                .cardUi.card.GetaT() < card.GetaB())
        {
            capturedCount++;
        }


        return capturedCount;
    }

    /// <summary>
    /// Scores every free cell with every remaining companion card as boardRankDiff plus the card's
    /// exposure at that cell minus SideRankDiff, and returns the cell with the lowest score. Equal
    /// scores also replace the pick, so among ties the last cell reached wins. Only the cell is
    /// returned, not the card.
    /// </summary>
    Vector2 GetNextPosFromDefensiveAi()
    {
        List<Vector2> allAvailablePos = GetEmptySpaces();
        Vector2 selectedSpace = new Vector2();

        int maxOffense = 5;
        int avalableCardCount = allAvailablePos.Count;
        int boardRankDiff = GetBoardRankDiff();

        int smallestRankDiff = 1000;
        int cardIndex = -1;
        bool found = false;

        foreach (Vector2 space in allAvailablePos)
        {
            int sideDiff = SideRankDiff((int) space.x, (int) space.y);

            foreach (Card card in dealedCompanionCards)
            {
                // Example: a boardRankDiff of 13, an exposure of 10 for this card here and a
                // sideDiff of 9 give 13 + 10 - 9 = 14.
                int moveRankDiff = boardRankDiff + GetRankDiff(card, (int) space.x, (int) space.y) - sideDiff;

                if (moveRankDiff < smallestRankDiff || moveRankDiff == smallestRankDiff)
                {
                    smallestRankDiff = moveRankDiff;
                    selectedSpace.x = space.x;
                    selectedSpace.y = space.y;
                }
            }
        }

        return selectedSpace;
    }
    
    /// <summary>
    /// For each companion-owned neighbour of (x, y), adds up the side that faces the cell, then
    /// returns 10 per such neighbour minus that sum. Example: a companion card to the left with aR
    /// 7 and one below with aT 4 give 2 * 10 - (7 + 4) = 9. A cell with no companion neighbours
    /// gives 0.
    /// </summary>
    int SideRankDiff(int x, int y)
    {
        CardTablePlaceUi.Owner ownerToCheck = CardTablePlaceUi.Owner.COMPANION;
        int sideSum = 0;
        int count = 0;

        if (x >= 1 && board[x - 1, y].GetComponent<CardTablePlaceUi>().owner == ownerToCheck)
        {
            sideSum += board[x - 1, y].GetComponent<CardTablePlaceUi>().cardUi.card.GetaR();
            count += 1;
        }

        if (x <= 3 && board[x + 1, y].GetComponent<CardTablePlaceUi>().owner == ownerToCheck)
        {
            sideSum += board[x + 1, y].GetComponent<CardTablePlaceUi>().cardUi.card.GetaL();
            count += 1;
        }

        if (y >= 1 && board[x, y - 1].GetComponent<CardTablePlaceUi>().owner == ownerToCheck)
        {
            sideSum += board[x, y - 1].GetComponent<CardTablePlaceUi>().cardUi.card.GetaB();
            count += 1;
        }

        if (y <= 1 && board[x, y + 1].GetComponent<CardTablePlaceUi>().owner == ownerToCheck)
        {
            sideSum += board[x, y + 1].GetComponent<CardTablePlaceUi>().cardUi.card.GetaT();
            count += 1;
        }

        return count * 10 - sideSum;
    }

    /// <summary>
    /// Adds GetRankDiff for every companion-owned cell, measuring how exposed the companion's
    /// placed cards are to empty neighbours.
    /// </summary>
    int GetBoardRankDiff()
    {
        CardTablePlaceUi.Owner ownerToCheck = CardTablePlaceUi.Owner.COMPANION;
        int diff = 0;

        for (int x = 0; x < board.GetLength(0); x++)
        {
            for (int y = 0; y < board.GetLength(1); y++)
            {
                if (board[x, y].GetComponent<CardTablePlaceUi>().owner == ownerToCheck)
                {
                    diff += GetRankDiff(board[x, y].GetComponent<CardTablePlaceUi>().cardUi.card, x, y);
                }
            }
        }

        return diff;
    }


    /// <summary>
    /// Counts the sides of a card at (x, y) that face an empty cell, then returns 10 per such side
    /// minus the card's values on those sides, floored at 0. Example: a card with aR 5 and aB 2 in
    /// the top-left corner, with both neighbours empty, gives 20 - 7 = 13. A card whose exposed
    /// sides add up to more than 10 each gives 0.
    /// </summary>
    int GetRankDiff(Card card, int x, int y)
    {
        int sideSum = 0;
        int count = 0;

        if (x >= 1 && board[x - 1, y].GetComponent<CardTablePlaceUi>().owner == CardTablePlaceUi.Owner.EMPTY)
        {
            sideSum += card.GetaL();
            count++;
        }

        if (x <= 3 && board[x + 1, y].GetComponent<CardTablePlaceUi>().owner == CardTablePlaceUi.Owner.EMPTY)
        {
            sideSum += card.GetaR();
            count++;
        }

        if (y >= 1 && board[x, y - 1].GetComponent<CardTablePlaceUi>().owner == CardTablePlaceUi.Owner.EMPTY)
        {
            sideSum += card.GetaT();
            count++;
        }

        if (y <= 1 && board[x, y + 1].GetComponent<CardTablePlaceUi>().owner == CardTablePlaceUi.Owner.EMPTY)
        {
            sideSum += card.GetaB();
            count++;
        }

        return Mathf.Max(count * 10 - sideSum, 0);
    }

    /// <summary>
    /// Fills the catalogue with 184 cards, ids 1 to 184 in order; the ids are unique, which
    /// GetCardById relies on. Side values in this table run from 1 to 12, and every rarity that
    /// SelectCompanionCards asks for has entries.
    /// </summary>
    void CreateCards()
    {
        cards.Add(new Card() {id = 1, isFire = true, image = "s_001", name = "Card 1", aL = 4, aR = 8, aT = 9, aB = 5, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 2, isFire = false, image = "s_002", name = "Card 2", aL = 6, aR = 5, aT = 5, aB = 7, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 3, isFire = false, image = "s_003", name = "Card 3", aL = 2, aR = 6, aT = 1, aB = 4, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 4, isFire = true, image = "s_004", name = "Card 4", aL = 1, aR = 5, aT = 4, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 5, isFire = true, image = "s_005", name = "Card 5", aL = 4, aR = 2, aT = 1, aB = 1, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 6, isFire = true, image = "s_006", name = "Card 6", aL = 2, aR = 2, aT = 5, aB = 1, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 7, isFire = true, image = "s_007", name = "Card 7", aL = 2, aR = 7, aT = 8, aB = 5, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 8, isFire = true, image = "s_008", name = "Card 8", aL = 3, aR = 6, aT = 12, aB = 11, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 9, isFire = true, image = "s_009", name = "Card 9", aL = 1, aR = 2, aT = 3, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 10, isFire = false, image = "s_010", name = "Card 10", aL = 7, aR = 5, aT = 5, aB = 3, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 11, isFire = true, image = "s_011", name = "Card 11", aL = 3, aR = 2, aT = 5, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 12, isFire = false, image = "s_012", name = "Card 12", aL = 3, aR = 3, aT = 3, aB = 6, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 13, isFire = true, image = "s_013", name = "Card 13", aL = 8, aR = 6, aT = 4, aB = 4, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 14, isFire = true, image = "s_014", name = "Card 14", aL = 4, aR = 5, aT = 3, aB = 3, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 15, isFire = true, image = "s_015", name = "Card 15", aL = 1, aR = 10, aT = 5, aB = 10, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 16, isFire = false, image = "s_016", name = "Card 16", aL = 5, aR = 1, aT = 4, aB = 7, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 17, isFire = false, image = "s_017", name = "Card 17", aL = 6, aR = 5, aT = 6, aB = 3, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 18, isFire = false, image = "s_018", name = "Card 18", aL = 6, aR = 9, aT = 2, aB = 10, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 19, isFire = true, image = "s_019", name = "Card 19", aL = 7, aR = 3, aT = 2, aB = 7, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 20, isFire = true, image = "s_020", name = "Card 20", aL = 2, aR = 6, aT = 6, aB = 1, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 21, isFire = false, image = "s_021", name = "Card 21", aL = 5, aR = 2, aT = 3, aB = 1, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 22, isFire = true, image = "s_022", name = "Card 22", aL = 9, aR = 9, aT = 9, aB = 1, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 23, isFire = true, image = "s_023", name = "Card 23", aL = 2, aR = 3, aT = 2, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 24, isFire = true, image = "s_024", name = "Card 24", aL = 5, aR = 2, aT = 2, aB = 5, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 25, isFire = true, image = "s_025", name = "Card 25", aL = 1, aR = 7, aT = 7, aB = 6, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 26, isFire = false, image = "s_026", name = "Card 26", aL = 5, aR = 5, aT = 3, aB = 1, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 27, isFire = false, image = "s_027", name = "Card 27", aL = 6, aR = 2, aT = 3, aB = 3, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 28, isFire = true, image = "s_028", name = "Card 28", aL = 5, aR = 1, aT = 5, aB = 4, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 29, isFire = true, image = "s_029", name = "Card 29", aL = 1, aR = 6, aT = 4, aB = 7, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 30, isFire = true, image = "s_030", name = "Card 30", aL = 1, aR = 4, aT = 5, aB = 4, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 31, isFire = true, image = "s_031", name = "Card 31", aL = 7, aR = 4, aT = 3, aB = 6, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 32, isFire = false, image = "s_032", name = "Card 32", aL = 8, aR = 2, aT = 10, aB = 6, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 33, isFire = false, image = "s_033", name = "Card 33", aL = 1, aR = 4, aT = 4, aB = 5, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 34, isFire = true, image = "s_034", name = "Card 34", aL = 2, aR = 7, aT = 7, aB = 4, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 35, isFire = true, image = "s_035", name = "Card 35", aL = 5, aR = 1, aT = 2, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 36, isFire = true, image = "s_036", name = "Card 36", aL = 5, aR = 6, aT = 4, aB = 2, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 37, isFire = true, image = "s_037", name = "Card 37", aL = 10, aR = 6, aT = 12, aB = 3, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 38, isFire = false, image = "s_038", name = "Card 38", aL = 3, aR = 1, aT = 4, aB = 6, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 39, isFire = false, image = "s_039", name = "Card 39", aL = 5, aR = 1, aT = 2, aB = 1, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 40, isFire = false, image = "s_040", name = "Card 40", aL = 1, aR = 5, aT = 4, aB = 4, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 41, isFire = false, image = "s_041", name = "Card 41", aL = 4, aR = 7, aT = 3, aB = 6, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 42, isFire = false, image = "s_042", name = "Card 42", aL = 5, aR = 3, aT = 5, aB = 7, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 43, isFire = true, image = "s_043", name = "Card 43", aL = 7, aR = 6, aT = 2, aB = 2, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 44, isFire = false, image = "s_044", name = "Card 44", aL = 4, aR = 6, aT = 6, aB = 1, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 45, isFire = false, image = "s_045", name = "Card 45", aL = 3, aR = 5, aT = 2, aB = 5, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 46, isFire = true, image = "s_046", name = "Card 46", aL = 8, aR = 9, aT = 3, aB = 1, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 47, isFire = true, image = "s_047", name = "Card 47", aL = 3, aR = 3, aT = 5, aB = 1, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 48, isFire = false, image = "s_048", name = "Card 48", aL = 4, aR = 5, aT = 10, aB = 9, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 49, isFire = false, image = "s_049", name = "Card 49", aL = 1, aR = 2, aT = 5, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 50, isFire = true, image = "s_050", name = "Card 50", aL = 11, aR = 6, aT = 3, aB = 12, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 51, isFire = true, image = "s_051", name = "Card 51", aL = 3, aR = 1, aT = 1, aB = 4, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 52, isFire = true, image = "s_052", name = "Card 52", aL = 7, aR = 5, aT = 5, aB = 4, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 53, isFire = true, image = "s_053", name = "Card 53", aL = 2, aR = 2, aT = 5, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 54, isFire = true, image = "s_054", name = "Card 54", aL = 5, aR = 3, aT = 3, aB = 1, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 55, isFire = true, image = "s_055", name = "Card 55", aL = 4, aR = 7, aT = 2, aB = 4, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 56, isFire = false, image = "s_056", name = "Card 56", aL = 5, aR = 4, aT = 5, aB = 2, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 57, isFire = true, image = "s_057", name = "Card 57", aL = 5, aR = 5, aT = 6, aB = 4, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 58, isFire = true, image = "s_058", name = "Card 58", aL = 4, aR = 2, aT = 1, aB = 6, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 59, isFire = true, image = "s_059", name = "Card 59", aL = 2, aR = 1, aT = 3, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 60, isFire = true, image = "s_060", name = "Card 60", aL = 2, aR = 3, aT = 3, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 61, isFire = false, image = "s_061", name = "Card 61", aL = 2, aR = 6, aT = 4, aB = 1, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 62, isFire = false, image = "s_062", name = "Card 62", aL = 10, aR = 4, aT = 7, aB = 4, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 63, isFire = false, image = "s_063", name = "Card 63", aL = 1, aR = 5, aT = 1, aB = 4, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 64, isFire = false, image = "s_064", name = "Card 64", aL = 10, aR = 1, aT = 7, aB = 8, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 65, isFire = false, image = "s_065", name = "Card 65", aL = 3, aR = 6, aT = 4, aB = 5, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 66, isFire = true, image = "s_066", name = "Card 66", aL = 5, aR = 9, aT = 4, aB = 4, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 67, isFire = false, image = "s_067", name = "Card 67", aL = 5, aR = 6, aT = 7, aB = 2, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 68, isFire = false, image = "s_068", name = "Card 68", aL = 2, aR = 4, aT = 1, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 69, isFire = false, image = "s_069", name = "Card 69", aL = 4, aR = 1, aT = 1, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 70, isFire = true, image = "s_070", name = "Card 70", aL = 1, aR = 5, aT = 6, aB = 1, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 71, isFire = true, image = "s_071", name = "Card 71", aL = 7, aR = 3, aT = 3, aB = 5, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 72, isFire = true, image = "s_072", name = "Card 72", aL = 4, aR = 1, aT = 2, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 73, isFire = true, image = "s_073", name = "Card 73", aL = 4, aR = 6, aT = 10, aB = 7, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 74, isFire = false, image = "s_074", name = "Card 74", aL = 4, aR = 1, aT = 2, aB = 1, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 75, isFire = true, image = "s_075", name = "Card 75", aL = 4, aR = 5, aT = 1, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 76, isFire = true, image = "s_076", name = "Card 76", aL = 6, aR = 3, aT = 5, aB = 3, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 77, isFire = false, image = "s_077", name = "Card 77", aL = 11, aR = 11, aT = 1, aB = 12, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 78, isFire = false, image = "s_078", name = "Card 78", aL = 1, aR = 4, aT = 2, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 79, isFire = true, image = "s_079", name = "Card 79", aL = 9, aR = 4, aT = 7, aB = 2, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 80, isFire = false, image = "s_080", name = "Card 80", aL = 7, aR = 5, aT = 6, aB = 7, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 81, isFire = false, image = "s_081", name = "Card 81", aL = 6, aR = 5, aT = 7, aB = 5, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 82, isFire = true, image = "s_082", name = "Card 82", aL = 5, aR = 2, aT = 6, aB = 4, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 83, isFire = false, image = "s_083", name = "Card 83", aL = 7, aR = 10, aT = 9, aB = 4, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 84, isFire = false, image = "s_084", name = "Card 84", aL = 4, aR = 7, aT = 5, aB = 2, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 85, isFire = false, image = "s_085", name = "Card 85", aL = 6, aR = 1, aT = 5, aB = 5, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 86, isFire = true, image = "s_086", name = "Card 86", aL = 4, aR = 2, aT = 4, aB = 5, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 87, isFire = true, image = "s_087", name = "Card 87", aL = 1, aR = 4, aT = 6, aB = 4, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 88, isFire = false, image = "s_088", name = "Card 88", aL = 4, aR = 1, aT = 3, aB = 5, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 89, isFire = false, image = "s_089", name = "Card 89", aL = 4, aR = 1, aT = 7, aB = 6, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 90, isFire = true, image = "s_090", name = "Card 90", aL = 1, aR = 5, aT = 6, aB = 4, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 91, isFire = true, image = "s_091", name = "Card 91", aL = 1, aR = 5, aT = 4, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 92, isFire = true, image = "s_092", name = "Card 92", aL = 5, aR = 2, aT = 4, aB = 3, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 93, isFire = true, image = "s_093", name = "Card 93", aL = 9, aR = 7, aT = 2, aB = 3, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 94, isFire = true, image = "s_094", name = "Card 94", aL = 3, aR = 1, aT = 5, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 95, isFire = false, image = "s_095", name = "Card 95", aL = 5, aR = 1, aT = 5, aB = 4, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 96, isFire = true, image = "s_096", name = "Card 96", aL = 3, aR = 1, aT = 5, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 97, isFire = true, image = "s_097", name = "Card 97", aL = 4, aR = 1, aT = 1, aB = 5, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 98, isFire = false, image = "s_098", name = "Card 98", aL = 6, aR = 4, aT = 1, aB = 3, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 99, isFire = false, image = "s_099", name = "Card 99", aL = 5, aR = 2, aT = 1, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 100, isFire = true, image = "s_100", name = "Card 100", aL = 3, aR = 8, aT = 8, aB = 4, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 101, isFire = false, image = "s_101", name = "Card 101", aL = 8, aR = 3, aT = 1, aB = 9, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 102, isFire = true, image = "s_102", name = "Card 102", aL = 4, aR = 5, aT = 5, aB = 1, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 103, isFire = true, image = "s_103", name = "Card 103", aL = 2, aR = 4, aT = 4, aB = 4, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 104, isFire = false, image = "s_104", name = "Card 104", aL = 6, aR = 4, aT = 3, aB = 1, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 105, isFire = false, image = "s_105", name = "Card 105", aL = 8, aR = 5, aT = 7, aB = 7, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 106, isFire = true, image = "s_106", name = "Card 106", aL = 6, aR = 8, aT = 8, aB = 3, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 107, isFire = false, image = "s_107", name = "Card 107", aL = 2, aR = 4, aT = 1, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 108, isFire = false, image = "s_108", name = "Card 108", aL = 2, aR = 5, aT = 4, aB = 2, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 109, isFire = false, image = "s_109", name = "Card 109", aL = 2, aR = 3, aT = 5, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 110, isFire = false, image = "s_110", name = "Card 110", aL = 6, aR = 6, aT = 6, aB = 1, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 111, isFire = true, image = "s_111", name = "Card 111", aL = 7, aR = 3, aT = 5, aB = 3, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 112, isFire = false, image = "s_112", name = "Card 112", aL = 1, aR = 5, aT = 5, aB = 1, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 113, isFire = true, image = "s_113", name = "Card 113", aL = 2, aR = 5, aT = 4, aB = 7, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 114, isFire = true, image = "s_114", name = "Card 114", aL = 5, aR = 4, aT = 4, aB = 3, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 115, isFire = true, image = "s_115", name = "Card 115", aL = 3, aR = 5, aT = 4, aB = 6, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 116, isFire = true, image = "s_116", name = "Card 116", aL = 5, aR = 1, aT = 4, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 117, isFire = true, image = "s_117", name = "Card 117", aL = 1, aR = 12, aT = 12, aB = 10, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 118, isFire = true, image = "s_118", name = "Card 118", aL = 1, aR = 3, aT = 2, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 119, isFire = true, image = "s_119", name = "Card 119", aL = 3, aR = 9, aT = 8, aB = 3, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 120, isFire = true, image = "s_120", name = "Card 120", aL = 7, aR = 6, aT = 2, aB = 4, rarity = Card.Rarity.RARE});
        
        // From id 121 on, the image key is set independently of the id; id 121, for example, uses
        // s_135.
        cards.Add(new Card() {id = 121, isFire = false, image = "s_135", name = "Card 121", aL = 3, aR = 2, aT = 4, aB = 6, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 122, isFire = true, image = "s_136", name = "Card 122", aL = 6, aR = 8, aT = 2, aB = 10, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 123, isFire = false, image = "s_137", name = "Card 123", aL = 2, aR = 2, aT = 6, aB = 4, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 124, isFire = true, image = "s_138", name = "Card 124", aL = 6, aR = 1, aT = 4, aB = 3, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 125, isFire = true, image = "s_139", name = "Card 125", aL = 6, aR = 4, aT = 1, aB = 4, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 126, isFire = false, image = "s_140", name = "Card 126", aL = 5, aR = 5, aT = 6, aB = 4, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 127, isFire = false, image = "s_141", name = "Card 127", aL = 5, aR = 2, aT = 3, aB = 7, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 128, isFire = false, image = "s_142", name = "Card 128", aL = 3, aR = 9, aT = 5, aB = 5, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 129, isFire = false, image = "s_143", name = "Card 129", aL = 1, aR = 5, aT = 1, aB = 5, rarity = Card.Rarity.COMMON});
        
        // Ids 130 to 184 use the m_ image keys numbered 01 to 55.
        cards.Add(new Card() {id = 130, isFire = true, image = "m_01", name = "Card 130", aL = 10, aR = 9, aT = 3, aB = 5, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 131, isFire = true, image = "m_02", name = "Card 131", aL = 8, aR = 8, aT = 3, aB = 4, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 132, isFire = false, image = "m_03", name = "Card 132", aL = 3, aR = 1, aT = 5, aB = 5, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 133, isFire = true, image = "m_04", name = "Card 133", aL = 8, aR = 4, aT = 3, aB = 6, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 134, isFire = true, image = "m_05", name = "Card 134", aL = 1, aR = 7, aT = 6, aB = 5, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 135, isFire = false, image = "m_06", name = "Card 135", aL = 12, aR = 5, aT = 12, aB = 2, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 136, isFire = false, image = "m_07", name = "Card 136", aL = 2, aR = 2, aT = 4, aB = 4, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 137, isFire = true, image = "m_08", name = "Card 137", aL = 6, aR = 6, aT = 5, aB = 7, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 138, isFire = true, image = "m_09", name = "Card 138", aL = 3, aR = 3, aT = 1, aB = 5, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 139, isFire = true, image = "m_10", name = "Card 139", aL = 10, aR = 7, aT = 6, aB = 4, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 140, isFire = true, image = "m_11", name = "Card 140", aL = 4, aR = 12, aT = 6, aB = 10, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 141, isFire = false, image = "m_12", name = "Card 141", aL = 4, aR = 2, aT = 11, aB = 12, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 142, isFire = true, image = "m_13", name = "Card 142", aL = 2, aR = 5, aT = 3, aB = 3, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 143, isFire = false, image = "m_14", name = "Card 143", aL = 2, aR = 6, aT = 2, aB = 7, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 144, isFire = true, image = "m_15", name = "Card 144", aL = 9, aR = 5, aT = 5, aB = 12, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 145, isFire = false, image = "m_16", name = "Card 145", aL = 2, aR = 1, aT = 2, aB = 4, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 146, isFire = true, image = "m_17", name = "Card 146", aL = 7, aR = 10, aT = 8, aB = 3, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 147, isFire = true, image = "m_18", name = "Card 147", aL = 6, aR = 1, aT = 6, aB = 1, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 148, isFire = true, image = "m_19", name = "Card 148", aL = 5, aR = 2, aT = 10, aB = 8, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 149, isFire = false, image = "m_20", name = "Card 149", aL = 3, aR = 1, aT = 3, aB = 5, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 150, isFire = false, image = "m_21", name = "Card 150", aL = 3, aR = 4, aT = 5, aB = 2, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 151, isFire = true, image = "m_22", name = "Card 151", aL = 3, aR = 3, aT = 2, aB = 1, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 152, isFire = false, image = "m_23", name = "Card 152", aL = 3, aR = 1, aT = 3, aB = 1, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 153, isFire = false, image = "m_24", name = "Card 153", aL = 5, aR = 2, aT = 2, aB = 6, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 154, isFire = false, image = "m_25", name = "Card 154", aL = 3, aR = 2, aT = 2, aB = 1, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 155, isFire = true, image = "m_26", name = "Card 155", aL = 1, aR = 4, aT = 2, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 156, isFire = false, image = "m_27", name = "Card 156", aL = 3, aR = 5, aT = 2, aB = 7, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 157, isFire = false, image = "m_28", name = "Card 157", aL = 3, aR = 6, aT = 2, aB = 3, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 158, isFire = true, image = "m_29", name = "Card 158", aL = 2, aR = 2, aT = 2, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 159, isFire = false, image = "m_30", name = "Card 159", aL = 8, aR = 12, aT = 5, aB = 4, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 160, isFire = false, image = "m_31", name = "Card 160", aL = 4, aR = 3, aT = 6, aB = 3, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 161, isFire = true, image = "m_32", name = "Card 161", aL = 2, aR = 2, aT = 5, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 162, isFire = false, image = "m_33", name = "Card 162", aL = 4, aR = 1, aT = 3, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 163, isFire = true, image = "m_34", name = "Card 163", aL = 4, aR = 5, aT = 6, aB = 6, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 164, isFire = true, image = "m_35", name = "Card 164", aL = 2, aR = 7, aT = 3, aB = 7, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 165, isFire = true, image = "m_36", name = "Card 165", aL = 5, aR = 1, aT = 2, aB = 5, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 166, isFire = true, image = "m_37", name = "Card 166", aL = 10, aR = 12, aT = 8, aB = 4, rarity = Card.Rarity.ANCIENT});
        cards.Add(new Card() {id = 167, isFire = false, image = "m_38", name = "Card 167", aL = 5, aR = 3, aT = 3, aB = 3, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 168, isFire = false, image = "m_39", name = "Card 168", aL = 2, aR = 3, aT = 4, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 169, isFire = false, image = "m_40", name = "Card 169", aL = 1, aR = 4, aT = 7, aB = 6, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 170, isFire = false, image = "m_41", name = "Card 170", aL = 4, aR = 3, aT = 5, aB = 5, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 171, isFire = false, image = "m_42", name = "Card 171", aL = 3, aR = 5, aT = 2, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 172, isFire = false, image = "m_43", name = "Card 172", aL = 1, aR = 9, aT = 5, aB = 9, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 173, isFire = false, image = "m_44", name = "Card 173", aL = 6, aR = 1, aT = 5, aB = 7, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 174, isFire = false, image = "m_45", name = "Card 174", aL = 1, aR = 4, aT = 4, aB = 2, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 175, isFire = true, image = "m_46", name = "Card 175", aL = 5, aR = 7, aT = 1, aB = 4, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 176, isFire = false, image = "m_47", name = "Card 176", aL = 2, aR = 2, aT = 5, aB = 5, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 177, isFire = true, image = "m_48", name = "Card 177", aL = 3, aR = 2, aT = 5, aB = 5, rarity = Card.Rarity.UNCOMMON});
        cards.Add(new Card() {id = 178, isFire = false, image = "m_49", name = "Card 178", aL = 1, aR = 2, aT = 4, aB = 4, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 179, isFire = false, image = "m_50", name = "Card 179", aL = 6, aR = 3, aT = 10, aB = 7, rarity = Card.Rarity.LEGENDARY});
        cards.Add(new Card() {id = 180, isFire = true, image = "m_51", name = "Card 180", aL = 3, aR = 4, aT = 2, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 181, isFire = true, image = "m_52", name = "Card 181", aL = 2, aR = 1, aT = 2, aB = 3, rarity = Card.Rarity.COMMON});
        cards.Add(new Card() {id = 182, isFire = true, image = "m_53", name = "Card 182", aL = 7, aR = 4, aT = 1, aB = 5, rarity = Card.Rarity.RARE});
        cards.Add(new Card() {id = 183, isFire = false, image = "m_54", name = "Card 183", aL = 7, aR = 6, aT = 7, aB = 2, rarity = Card.Rarity.EPIC});
        cards.Add(new Card() {id = 184, isFire = true, image = "m_55", name = "Card 184", aL = 4, aR = 4, aT = 4, aB = 7, rarity = Card.Rarity.RARE});
    }

    /// <summary>
    /// Returns a clone of the first catalogue card in id order whose GetRank is at most _maxRank,
    /// so repeated calls give the same card. If no card qualifies, Find returns null and the Clone
    /// call throws NullReferenceException.
    /// </summary>
    public Card GetCardByMaxRank(int _maxRank)
    {
        return (Card) cards.Find(item => item.GetRank() <= _maxRank).Clone();
    }

    /// <summary>
    /// With pseudo true, the draw comes from the seeded random, which StartNewGame must have set;
    /// with false, it uses Unity's global generator. Every rarity requested by SelectCompanionCards
    /// exists in the catalogue, so the range is never empty there.
    /// </summary>
    public Card GetCardByRarity(Card.Rarity _rarity, bool pseudo = true)
    {
        var matchingCards = cards.FindAll(item => item.rarity == _rarity);

        if (pseudo)
        {
            return (Card) matchingCards[random.Next(0, matchingCards.Count)].Clone();
        }
        
        return (Card) matchingCards[UnityEngine.Random.Range(0, matchingCards.Count)].Clone();
    }    
    /// <summary>
    /// Both bounds are inclusive, since !(rank &lt; min) means rank &gt;= min. Unlike the other
    /// lookups, it does not call Clone on the result.
    /// </summary>
    public Card GetCardByRankRange(int _minRank, int _maxRank, bool pseudo = true)
    {
        var matchingCards = cards.FindAll(item => item.GetRank() <= _maxRank && !(item.GetRank() < _minRank));

        if (pseudo)
        {
            return matchingCards[random.Next(0, matchingCards.Count)];
        }

        return matchingCards[UnityEngine.Random.Range(0, matchingCards.Count)];
    }

    /// <summary>
    /// Returns Clone of the matching entry, the same as GetCardByRarity. For an id not in the
    /// catalogue, Find returns null and Clone then throws.
    /// </summary>
    public Card GetCardById(int id)
    {
        return (Card) cards.Find(item => item.id == id).Clone();
    }
}
