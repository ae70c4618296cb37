/*
 * Shows a dropped chest with a one-second countdown from 60; Init needs chestReward to be set
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestDropUI : MonoBehaviour
{
    public Text countdownText;
    public ChestReward chestReward;
    public Image image;
    public Text rarityText;
    private int timeRemaining = 60;

    void Start(){
        // The first tick runs at once, so the text shows 59 and the drop is gone about 59 seconds
        // later, clearing GameManager's isDropActive.
        InvokeRepeating("Count", 0.0f, 1f);
    }

    public void Init()
    {
        rarityText.text = GameManager.instance.chestRewardManager.GetRarityDescription(chestReward.chestRarity);
        image.sprite = GameManager.instance.chestRewardManager.GetRaritySprite(chestReward.chestRarity);
    }

    public void Collect()
    {
        GameManager.instance.CollectDroppedChest(gameObject);
    }

    void Count(){
        timeRemaining -=1;
        countdownText.text = timeRemaining.ToString();
        if(timeRemaining <=0){
            GameManager.instance.isDropActive = false;
            Destroy(gameObject);
        }
    }
}
