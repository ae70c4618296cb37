/*
 * Loads the "game" scene asynchronously while filling a loading bar, and meanwhile cycles random
 * item cards: each fades in, holds two seconds, fades out and is replaced, until load progress
 * passes 0.8.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.UI;

public class Preloading : MonoBehaviour
{

    public Image loadingBarFill;

    public GameObject itemCont;
    public Image itemImage;
    public Text itemName, itemDesc;

    public ItemManager itemManager;

    public SpriteAtlas atlasItems;
    public bool isLoaded;

    private void Awake()
    {
        itemManager = new ItemManager();
    }

    void Start()
    {
        Invoke("StartLoad", 0.5f);
        // Starts the card hidden so the first fade-in goes from 0 to 1.
        itemCont.GetComponent<CanvasGroup>().alpha = 0;

        StartFadeIn();
    }
    void StartLoad()
    {
        StartCoroutine(AsynchronousLoad());
    }

    void FadeInCompleted()
    {
        // Once loading is nearly done, the card stays visible and the cycle ends.
        if (isLoaded)
            return;

        itemCont.GetComponent<CanvasGroup>().DOFade(0, 0.4f).SetDelay(2.0f).OnComplete(() =>
        {
            StartFadeIn();
        });
    }

    void StartFadeIn()
    {

        // Range with int bounds excludes the upper bound, so this yields 1 or 2, and the rarity
        // value cast is 2 or 3.
        Item.Rarity itemRarity = (Item.Rarity)(UnityEngine.Random.Range(1,3) + 1);

        Item item = itemManager.GetRandomItemWithRarity(itemRarity);

        itemImage.sprite = atlasItems.GetSprite(item.image);
        itemName.text = item.GetColoredName();
        itemDesc.text = item.GetDescription();

        itemCont.GetComponent<CanvasGroup>().DOFade(1, 0.3f).OnComplete(() =>
        {
            FadeInCompleted();
        });
    }

    IEnumerator AsynchronousLoad()
    {
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("game");

        while (!asyncLoad.isDone)
        {
            
            if (asyncLoad.progress>0.8f)
            {
                isLoaded = true;
            }

            loadingBarFill.fillAmount = asyncLoad.progress;

            yield return null;
        }
    }
}
