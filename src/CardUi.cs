/*
 * Shows one card in the card game. Init fills its picture, element icons, rarity stars and attack
 * numbers from the Card, and the bonus methods change the Card before redrawing. Owner changes
 * come in two kinds: an instant one for setup, and a DOTween pop that swaps the label and frame
 * color at the top of the grow. Clicks go through SelectCard, which checks CardGameManager's state
 * before handing the pick over and raising the card; DeselectAnimate lowers it again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CardUi : MonoBehaviour
{
    public GameObject elementFire;
    public GameObject elementWater;
    public GameObject elementEarth;
    public GameObject elementAir;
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
    public Text defenseLeftText;
    public Text defenseRightText;
    public Text defenseTopText;
    public Text defenseBottomText;
    public Text ownerText;
    public Image picture;
    public Image frameToColor;

    /// <summary>
    /// Must be set before Init, UpdateTexts or the bonus methods are called, since they all read
    /// it.
    /// </summary>
    public Card card;
    public Button cardButton;
    /// <summary>
    /// When true, SelectCard ignores this card. While the manager's selected card has it set, every
    /// card in the hand ignores clicks.
    /// </summary>
    public bool used = false;
    /// <summary>
    /// Hand position, passed with the card object to PlayerSelectCardInHand.
    /// </summary>
    public int index = 0;

    public void Init()
    {
        UpdateTexts();
        // Looks the sprite up in the skills atlas by the card's image name. A missing name leaves
        // a null sprite, which is logged below with the card id.
        picture.sprite = GameManager.instance.atlasSkills.GetSprite(card.image);

        if(picture.sprite == null){
            Debug.Log("NULLL!!!:" + card.id);
        }

        // Init only switches objects on, so it expects a prefab whose element icons and stars
        // start hidden; calling it again turns nothing off.
        if (card.isFire)
        {
            elementFire.SetActive(true);
        }

        if (card.isWater)
        {
            elementWater.SetActive(true);
        }

        // One star per rarity step: COMMON shows one, each higher rarity shows one more, up to six
        // for ANCIENT.
        if (card.rarity == Card.Rarity.COMMON)
        {
            star1.SetActive(true);
        }

        if (card.rarity == Card.Rarity.UNCOMMON)
        {
            star1.SetActive(true);
            star2.SetActive(true);
        }

        if (card.rarity == Card.Rarity.RARE)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
        }

        if (card.rarity == Card.Rarity.EPIC)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);
        }

        if (card.rarity == Card.Rarity.LEGENDARY)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);
            star5.SetActive(true);
        }

        if (card.rarity == Card.Rarity.ANCIENT)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);
            star5.SetActive(true);
            star6.SetActive(true);
        }
    }

    /// <summary>
    /// Writes the four attack values from the card's getters. A nonzero bonus turns that kind's
    /// four texts yellow, and nothing here turns them back.
    /// </summary>
    void UpdateTexts()
    {
        attackLeftText.text = card.GetaL().ToString();
        attackRightText.text = card.GetaR().ToString();
        attackTopText.text = card.GetaT().ToString();
        attackBottomText.text = card.GetaB().ToString();

        if (card.attackBonus != 0)
        {
            attackLeftText.color = new Color32(255, 255, 0, 255);
            attackRightText.color = new Color32(255, 255, 0, 255);
            attackTopText.color = new Color32(255, 255, 0, 255);
            attackBottomText.color = new Color32(255, 255, 0, 255);
        }

        if (card.defenseBonus != 0)
        {
            defenseLeftText.color = new Color32(255, 255, 0, 255);
            defenseRightText.color = new Color32(255, 255, 0, 255);
            defenseTopText.color = new Color32(255, 255, 0, 255);
            defenseBottomText.color = new Color32(255, 255, 0, 255);
        }
    }

    /// <summary>
    /// Raises the card's attack bonus by one and redraws, so from the first call on the attack
    /// numbers show yellow.
    /// </summary>
    public void AddAttackBonus()
    {
        card.attackBonus += 1;
        UpdateTexts();
    }

    public void AddDefenseBonus()
    {
        card.defenseBonus += 1;
        UpdateTexts();
    }

    /// <summary>
    /// Instant owner marking for setup: green "You" label and green frame, with no animation.
    /// </summary>
    public void SetOwnerToPlayerAtInit()
    {
        ownerText.text = "You";
        ownerText.color = new Color32(0, 255, 0, 255);
        frameToColor.color = new Color32(0, 255, 0, 255);
    }

    public void SetOwnerToCompanionAtInit()
    {
        ownerText.text = "Companion";
        ownerText.color = new Color32(255, 0, 0, 255);
        frameToColor.color = new Color32(255, 0, 0, 255);
    }

    /// <summary>
    /// Pops the card: it grows to 1.4 in 0.2 s, turns its label and frame green at 0.2 s (the
    /// peak), then shrinks back to CardGameManager's cardScale in 0.2 s, 0.4 s in all.
    /// </summary>
    public void SetOwnerToPlayer()
    {
        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(gameObject.GetComponent<RectTransform>().DOScale(1.4f, 0.2f));
        mySequence.InsertCallback(0.2f, SetOwnerToPlayerCallback);

        mySequence.Append(gameObject.GetComponent<RectTransform>().DOScale(GameManager.instance.cardGameManager.cardScale, 0.2f));

        mySequence.Play();
    }

    /// <summary>
    /// Same 0.4 s pop as SetOwnerToPlayer, with the red Companion look applied at the peak.
    /// </summary>
    public void SetOwnerToCompanion()
    {
        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(gameObject.GetComponent<RectTransform>().DOScale(1.4f, 0.2f));
        mySequence.InsertCallback(0.2f, SetOwnerToCompanionCallback);

        mySequence.Append(gameObject.GetComponent<RectTransform>().DOScale(GameManager.instance.cardGameManager.cardScale, 0.2f));
        
        mySequence.Play();
    }

    void SetOwnerToPlayerCallback()
    {
        ownerText.text = "You";
        ownerText.color = new Color32(0, 255, 0, 255);
        frameToColor.color = new Color32(0, 255, 0, 255);
    }

    void SetOwnerToCompanionCallback()
    {
        ownerText.text = "Companion";
        ownerText.color = new Color32(255, 0, 0, 255);
        frameToColor.color = new Color32(255, 0, 0, 255);
    }

    /// <summary>
    /// Removes the card's whole GameObject, and this component with it.
    /// </summary>
    public void ChangeCard()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Lowers the card to anchored Y -190 over 0.1 s, below the -100 that SelectCard raises it to.
    /// </summary>
    public void DeselectAnimate()
    {
        gameObject.GetComponent<RectTransform>().DOAnchorPosY(-190f, 0.1f, false);
    }

    /// <summary>
    /// Cards already used, any card while the placed one still moves, or any card once the game is
    /// over, ignore clicks. The manager is told about the pick before the card rises.
    /// </summary>
    public void SelectCard()
    {
        if (used)
        {
            return;
        }

        if (GameManager.instance.cardGameManager.gameState == CardGameManager.GameState.GAME_OVER)
        {
            return;
        }

        // While the card just placed is still moving to its cell, the hand waits for it.
        GameObject placedCard = GameManager.instance.cardGameManager.playerSelectedCard;
        if (placedCard != null && placedCard.GetComponent<CardUi>().used)
        {
            return;
        }

        GameManager.instance.cardGameManager.PlayerSelectCardInHand(gameObject, index);
        gameObject.GetComponent<RectTransform>().DOAnchorPosY(-100f, 0.1f, false);
    }
}
