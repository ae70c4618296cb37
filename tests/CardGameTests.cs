/*
 * Drives the card mini-game through a GameFixture. Open unlocks the menu and opens the card panel;
 * each test then taps handlers by object and method name, advances time with Step, and reads
 * CardGameManager fields and the Screen text. Board cells use zero-based x from 0 to 4 and y from
 * 0 to 2, and are reached by reflection on the fields named rowNColumnM. SelectHandCard picks the
 * first unused card in the player's hand, and PlayTurn places it and checks each capture against
 * the facing side values. The tapped game type "0" stakes gold, "1" stakes cards and "2" is
 * practice.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CardGameTests
{
    /// <summary>Reaches level 20, hires the second companion and taps the card-game menu.</summary>
    static GameFixture Open() => Open(new GameFixture());

    /// <summary>
    /// The unlock steps must run before OpenCardGamePanel: the third test taps it on a fresh
    /// fixture and the panel stays closed. Levelling CompanionUI#1 makes companions[1] the
    /// opponent, and that companion's statistics are read under key 1.
    /// </summary>
    static GameFixture Open(GameFixture f)
    {
        f.Game.maximumLevelReached = 20;
        f.Game.featuresUnlockManager.LevelClearedAtTheFirstTimeUnlocks(20);
        f.Game.EarnGold(35);
        f.Tap("CompanionUI#1", "LevelUpButtonPress");
        f.Tap("GameManager", "OpenCardGamePanel");
        return f;
    }

    /// <summary>
    /// Maps zero-based (x, y) to a field name with one-based numbers, so (2, 0) reads row1Column3.
    /// A name with no such field makes GetField return null, and the next call then throws
    /// NullReferenceException.
    /// </summary>
    static CardTablePlaceUi Cell(GameFixture f, int x, int y) =>
        ((GameObject)typeof(CardGameManager).GetField("row" + (y + 1) + "Column" + (x + 1)).GetValue(f.Game.cardGameManager)).GetComponent<CardTablePlaceUi>();

    /// <summary>
    /// The cells come in row-major order over the 5 by 3 board: i = 7 gives (2, 1). The first empty
    /// cell found is therefore the leftmost one in the topmost row that has space.
    /// </summary>
    static IEnumerable<(int x, int y)> Cells() => Enumerable.Range(0, 15).Select(i => (i % 5, i / 5));

    static int Count(GameFixture f, CardTablePlaceUi.Owner owner) => Cells().Count(c => Cell(f, c.x, c.y).owner == owner);

    /// <summary>
    /// The card's position in Engine.FindAll's list doubles as the #i suffix of the tap target, so
    /// both must follow the same order. Used cards and cards outside playerHandContainer are
    /// skipped. With no card left, FindIndex answers -1, which cards[i] cannot accept.
    /// </summary>
    static CardUi SelectHandCard(GameFixture f)
    {
        List<Component> cards = Engine.FindAll(typeof(CardUi));
        int i = cards.FindIndex(c => !((CardUi)c).used && c.transform.parent == f.Game.cardGameManager.playerHandContainer.transform);
        f.Tap("CardUi#" + i, "SelectCard");
        return (CardUi)cards[i];
    }

    /// <summary>
    /// Places a hand card next to a companion card if there is one, else on the first empty cell,
    /// and checks the captures against the side values before the companion answers.
    /// </summary>
    static void PlayTurn(GameFixture f, bool waitForAnswer = true)
    {
        CardUi card = SelectHandCard(f);
        var empty = Cells().Where(c => Cell(f, c.x, c.y).owner == CardTablePlaceUi.Owner.EMPTY).ToList();
        // When no empty cell touches a companion card, FirstOrDefault answers the default (0, 0).
        // The owner check on the next line catches this when (0, 0) is taken; when (0, 0) is
        // empty, it is empty[0] anyway.
        var (x, y) = empty.FirstOrDefault(c => Neighbours(c.x, c.y).Any(n => Cell(f, n.x, n.y).owner == CardTablePlaceUi.Owner.COMPANION));
        if (Cell(f, x, y).owner != CardTablePlaceUi.Owner.EMPTY) (x, y) = empty[0];
        // These cells are read before the tap, because a capture turns them to PLAYER and they
        // could no longer be picked out afterwards.
        var companionNeighbours = Neighbours(x, y).Where(n => Cell(f, n.x, n.y).owner == CardTablePlaceUi.Owner.COMPANION).ToList();
        f.Tap("CardGameManager", "Row" + (y + 1) + "Column" + (x + 1) + "Selected");
        // Stepping 0.6 s lets the placed card finish moving, so the captures are settled before
        // they are checked. The companion's answer is waited for only afterwards.
        f.Step(0.6f);
        foreach (var n in companionNeighbours)
        {
            Card other = Cell(f, n.x, n.y).cardUi.card;
            // These lines pick the sides that face each other. A neighbour to the left (n.x < x)
            // meets my left value. A neighbour above (n.y < y, a lower row index) meets my top
            // value. The neighbour always offers the opposite side.
            int mine = n.x < x ? card.card.GetaL() : n.x > x ? card.card.GetaR() : n.y < y ? card.card.GetaT() : card.card.GetaB();
            int theirs = n.x < x ? other.GetaR() : n.x > x ? other.GetaL() : n.y < y ? other.GetaB() : other.GetaT();
            // Only a strictly larger value captures, so 5 against 5 leaves the cell with the
            // companion.
            Assert.Equal(mine > theirs ? CardTablePlaceUi.Owner.PLAYER : CardTablePlaceUi.Owner.COMPANION, Cell(f, n.x, n.y).owner);
        }
        if (waitForAnswer) f.Step(2f);
    }

    /// <summary>
    /// Keeps the four orthogonal cells that lie inside 5 columns and 3 rows, so (0, 0) yields only
    /// (1, 0) and (0, 1).
    /// </summary>
    static IEnumerable<(int x, int y)> Neighbours(int x, int y) =>
        new[] { (x - 1, y), (x + 1, y), (x, y - 1), (x, y + 1) }.Where(n => n.Item1 >= 0 && n.Item1 < 5 && n.Item2 >= 0 && n.Item2 < 3);

    [Fact]
    public void NewSaveGetsTheStarterDeckAndCardsLastAcrossStarts()
    {
        using GameFixture f = Open();
        CardGameManager cards = f.Game.cardGameManager;
        Assert.Equal(184, cards.cards.Count);
        Assert.Equal(Enumerable.Range(1, 6), cards.cardsOwned.Keys);
        Assert.Equal(12, cards.cardsInPlayingDeck.Values.Sum());

        // The deck screen takes a card out; a lost match and card tokens are counted.
        f.Tap("CardAtManageDeckUi#6", "SelectCard");
        f.Tap("CardGameMenuManager", "RemoveSelectedCardFromDeck");
        f.Tap("CardGameManager", "GameTypeSelected", "2");
        f.Tap("CardGameManager", "GiveUp");
        f.Game.EarnCardTokens(3);

        // After the restart, 12 copies are still owned while id 1 has one copy in the deck. Taking
        // a card out of the deck therefore does not give it up, and the deck holds 12 - 1 = 11.
        f.Restart();
        cards = f.Game.cardGameManager;
        Assert.Equal(184, cards.cards.Count);
        Assert.Equal(12, cards.cardsOwned.Values.Sum());
        Assert.Equal(1, cards.cardsInPlayingDeck[1]);
        Assert.Equal(11, cards.cardsInPlayingDeck.Values.Sum());
        Assert.Equal(1, cards.companionCardGameStat[1]["matchesLost"]);
        Assert.Equal(3, f.Game.cardTokens);
    }

    [Fact]
    public void DeckScreenMovesCardsWithinTheCopiesOwned()
    {
        using GameFixture f = Open();
        CardGameManager cards = f.Game.cardGameManager;
        CardGameMenuManager menu = f.Game.cardGameMenuManager;
        Assert.Equal(18, Engine.FindAll(typeof(CardAtManageDeckUi)).Count);
        Assert.Contains("ownedCardsParentGO/cardRowPrefab(Clone)/ownedCountText: You have: 2 | In deck:2", f.Screen);

        // An owned card whose copies are all in the deck offers nothing; a deck card offers removal.
        f.Tap("CardAtManageDeckUi#0", "SelectCard");
        Assert.Equal(1, menu.selectedCard.id);
        Assert.False(menu.addToDeckButtonGO.activeSelf);
        CardAtManageDeckUi first = f.Find<CardAtManageDeckUi>(0);
        f.Tap("CardAtManageDeckUi#6", "SelectCard");
        Assert.Equal(0f, first.frameToColor.color.r);
        Assert.True(menu.removeFromDeckButtonGO.activeSelf);
        f.Tap("CardGameMenuManager", "RemoveSelectedCardFromDeck");
        Assert.Equal(1, cards.cardsInPlayingDeck[1]);
        Assert.Contains("You have: 2 | In deck:1", f.Screen);

        // Back in, but never beyond the two copies owned.
        f.Tap("CardAtManageDeckUi#0", "SelectCard");
        Assert.True(menu.addToDeckButtonGO.activeSelf);
        f.Tap("CardGameMenuManager", "AddSelectedCardToDeck");
        f.Tap("CardAtManageDeckUi#0", "SelectCard");
        f.Tap("CardGameMenuManager", "AddSelectedCardToDeck");
        // The second add is refused, because the deck already holds 1 + 1 = 2, which is every copy
        // owned.
        Assert.Equal(2, cards.cardsInPlayingDeck[1]);

        // The deck may go below ten; the chooser then refuses the card match.
        for (int i = 0; i < 3; i++)
        {
            f.Tap("CardAtManageDeckUi#6", "SelectCard");
            f.Tap("CardGameMenuManager", "RemoveSelectedCardFromDeck");
        }
        // The deck is back at 12 after the re-add, and three removals leave 9, which is below the
        // ten the card match needs.
        Assert.Equal(9, cards.cardsInPlayingDeck.Values.Sum());
        Assert.False(cards.selectGameTypePopupCardButton.interactable);

        // It never goes below the eight cards a match can place.
        for (int i = 0; i < 2; i++)
        {
            f.Tap("CardAtManageDeckUi#6", "SelectCard");
            f.Tap("CardGameMenuManager", "RemoveSelectedCardFromDeck");
        }
        // The first removal takes the deck from 9 to 8, and the second is refused with the alert.
        Assert.Equal(8, cards.cardsInPlayingDeck.Values.Sum());
        Assert.Contains("commonAlertPopupText: The playing deck needs at least 8 cards.", f.Screen);
    }

    [Fact]
    public void CardMenuOpensAtLevel20AgainstTheLastHiredCompanion()
    {
        using GameFixture g = new GameFixture();
        g.Tap("GameManager", "OpenCardGamePanel");
        Assert.False(g.Game.cardGamePanelGO.activeSelf);
        Assert.True(g.Game.mainCamera.enabled);

        Open(g);
        Assert.False(g.Game.mainCamera.enabled);
        Assert.True(g.Game.cardGameMenuManager.deckPanelGO.activeInHierarchy);
        Assert.True(g.Game.cardGameManager.selectGameTypePopup.activeInHierarchy);
        Assert.Same(g.Game.companions[1], g.Game.cardGameManager.companion);
        Assert.Contains("Companion willing to risk " + g.Game.companions[1].GetNextXLevelCost(10) + " gold.", g.Screen);

        g.Tap("CardGameManager", "CloseCardGame");
        g.Step(0.3f);
        Assert.True(g.Game.mainCamera.enabled);
        Assert.False(g.Game.cardGamePanelGO.activeSelf);
        Assert.False(g.Game.cardGameMenuManager.deckPanelGO.activeSelf);
    }

    [Fact]
    public void PracticeMatchPlaysToItsEndWithTheCompanionAnsweringEachMove()
    {
        using GameFixture f = Open();
        CardGameManager cards = f.Game.cardGameManager;
        f.Tap("CardGameManager", "GameTypeSelected", "2");
        Assert.Contains("gameTypeText: Game Type: Practice", f.Screen);
        Assert.Contains("gameStateText: Your Turn!", f.Screen);
        // The companion's cards are copies, so bonuses won in a match stay off the catalogue.
        Assert.DoesNotContain(cards.dealedCompanionCards, card => cards.cards.Contains(card));

        // A cell tapped with no card selected takes nothing.
        f.Tap("CardGameManager", "Row1Column1Selected");
        Assert.Equal(15, Count(f, CardTablePlaceUi.Owner.EMPTY));

        // While the placed card still moves, a second cell and another hand card are refused, and
        // the refill lands in the slot the card left.
        SelectHandCard(f);
        f.Tap("CardGameManager", "Row1Column1Selected");
        f.Tap("CardGameManager", "Row1Column2Selected");
        SelectHandCard(f);
        f.Step(0.6f);
        // Of the two cells tapped while the card was moving, only the first was taken, which
        // leaves 14 empty. Hand indices 0 to 4 show that the refill took the freed slot.
        Assert.Equal(14, Count(f, CardTablePlaceUi.Owner.EMPTY));
        Assert.Equal(Enumerable.Range(0, 5), cards.playerHandContainer.GetComponentsInChildren<CardUi>().Select(c => c.index).OrderBy(i => i));
        f.Step(2f);

        // In each turn the player and the companion place one card each, so after turn t there are
        // 15 - 2t empty cells. Turn 7 leaves one cell, which the player's eighth card fills.
        for (int turn = 2; turn <= 7; turn++)
        {
            PlayTurn(f);
            Assert.Equal(15 - 2 * turn, Count(f, CardTablePlaceUi.Owner.EMPTY));
            Assert.Equal(CardGameManager.GameState.PLAYER_TURN, cards.gameState);
        }

        // The draw pile is empty now: a change leaves the hand card in place.
        CardUi card = SelectHandCard(f);
        // A refused change costs nothing. The count still reads 2, and the card is not destroyed,
        // so card != null holds.
        f.Tap("CardGameManager", "PlayerChangeCardAtSlotIndex", card.index.ToString());
        Assert.True(card != null);
        Assert.Contains("changesLeftText: Changes left: 2", f.Screen);

        PlayTurn(f);
        Assert.Equal(0, Count(f, CardTablePlaceUi.Owner.EMPTY));
        Assert.Equal(CardGameManager.GameState.GAME_OVER, cards.gameState);
        Assert.Contains("gameStateText: Game Over!", f.Screen);
        Assert.True(cards.gameOverWinPopupPracticeGo.activeSelf || cards.gameOverLostPopupPracticeGo.activeSelf || cards.gameOverDrawPopupGo.activeSelf);
        Assert.True(cards.closeButtonAfterMatch.activeSelf);

        f.Tap("CardGameManager", "CloseGameOverPopup");
        f.Tap("CardGameManager", "CloseButtonAfterMatch");
        f.Step(0.3f);
        Assert.True(f.Game.mainCamera.enabled);
        Assert.False(f.Game.cardGamePanelGO.activeSelf);
    }

    [Fact]
    public void TwoChangesAMatchAndALostCardLeavesTheDeck()
    {
        using GameFixture f = Open();
        CardGameManager cards = f.Game.cardGameManager;
        f.Tap("CardGameManager", "GameTypeSelected", "1");
        for (int changes = 1; changes <= 3; changes++)
        {
            CardUi card = SelectHandCard(f);
            f.Tap("CardGameManager", "PlayerChangeCardAtSlotIndex", card.index.ToString());
            // card == null goes through Object's operator, which counts a destroyed card as null.
            // The first two changes destroy the hand card, and the third is refused.
            Assert.Equal(changes <= 2, card == null);
        }
        Assert.Contains("changesLeftText: Changes left: 0", f.Screen);

        f.Tap("CardGameManager", "GiveUp");
        Assert.True(cards.gameOverLostPopupCardGo.activeSelf);
        // The lost card is the only id now owned once. Single throws unless exactly one id
        // matches.
        int lost = cards.cardsOwned.Single(kvp => kvp.Value == 1).Key;
        Assert.Equal(1, cards.cardsInPlayingDeck[lost]);
        Assert.Equal(1, cards.companionCardGameStat[1]["cardsLost"]);
    }

    [Fact]
    public void CardMatchWonGivesACardEachTime()
    {
        using GameFixture f = Open();
        CardGameManager cards = f.Game.cardGameManager;
        for (int match = 1; match <= 2; match++)
        {
            f.Tap("CardGameManager", "GameTypeSelected", "1");
            // Stepping two seconds would let a companion answer left over from the previous
            // match's PlayTurn(f, false) land. The board must still be empty after it.
            f.Step(2);
            // The last match's popup is back as it was, and its leftover companion move stays away.
            Assert.Equal(CardGameManager.GameState.PLAYER_TURN, cards.gameState);
            Assert.Equal(15, Count(f, CardTablePlaceUi.Owner.EMPTY));
            Assert.True(cards.gameOverWinPopupCardBack1.activeSelf && cards.gameOverWinPopupCardBack1.GetComponent<Button>().interactable);
            Assert.False(cards.gameOverWinPopupOkayButton.GetComponent<Button>().interactable);
            Assert.Empty(cards.gameOverWinPopupCardContainer.GetComponentsInChildren<CardUi>(true));

            PlayTurn(f, false);
            f.Tap("CardGameManager", "TempWin");
            Assert.True(cards.gameOverWinPopupCardGo.activeSelf);
            int owned = cards.cardsOwned.Values.Sum();
            // Tapping a second card back after the first gains nothing more.
            f.Tap("CardGameManager", "CardSelectedAtWinPopup", "0");
            f.Tap("CardGameManager", "CardSelectedAtWinPopup", "1");
            Assert.Equal(owned + 1, cards.cardsOwned.Values.Sum());
            Assert.True(cards.gameOverWinPopupOkayButton.GetComponent<Button>().interactable);
            Assert.Equal(match, cards.companionCardGameStat[1]["cardsWin"]);

            f.Tap("CardGameManager", "CloseGameOverPopup");
            f.Tap("CardGameManager", "CloseButtonAfterMatch");
            f.Step(0.3f);
            f.Tap("GameManager", "OpenCardGamePanel");
        }
    }

    [Fact]
    public void GoldMatchPaysOrTakesTheStakeAndWinsRaiseTheCompanionsDps()
    {
        using GameFixture f = Open();
        CardGameManager cards = f.Game.cardGameManager;
        // The stake is read before any gold is earned. The first attempt fails for lack of gold,
        // and the chooser stays open.
        double stake = cards.GetGoldAmountToRisk();
        f.Tap("CardGameManager", "GameTypeSelected", "0");
        Assert.Contains("Sorry, you don't have enough gold.", f.Screen);
        Assert.True(cards.selectGameTypePopup.activeSelf);

        f.Game.EarnGold(stake);
        f.Tap("CardGameManager", "GameTypeSelected", "0");
        PlayTurn(f, false);
        f.Tap("CardGameManager", "TempWin");
        // The win pays the stake on top of the stake held, giving 2 × stake. The later loss takes
        // the gold back to stake.
        Assert.Equal(2 * stake, f.Game.GetGoldAmount());
        Assert.Contains("gameOverWinPopupGoldText: Earned " + stake + " gold.", f.Screen);
        // One win against Merven (4 DPS) adds 9 % to his DPS.
        Assert.Contains("dpsText: DPS: 4.4", f.Screen);

        f.Tap("CardGameManager", "CloseGameOverPopup");
        f.Tap("CardGameManager", "CloseButtonAfterMatch");
        f.Step(0.3f);
        f.Tap("GameManager", "OpenCardGamePanel");
        f.Tap("CardGameManager", "GameTypeSelected", "0");
        f.Tap("CardGameManager", "GiveUp");
        Assert.Equal(stake, f.Game.GetGoldAmount());
        Assert.Contains("gameOverLostPopupGoldText: Lost " + stake + " gold.", f.Screen);
        Assert.Equal(stake, cards.companionCardGameStat[1]["moneyLost"]);
    }
}
