/*
 * Builds and refreshes the achievements list. FillElements destroys the existing rows and creates
 * one prefab row per catalogue entry, in catalogue order. Open and UpdateUIs only refresh the rows
 * that already exist, so FillElements must have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementUIManager : MonoBehaviour
{
    public GameObject achievementsParentGO;
    public GameObject achievementPrefab;

    public void FillElements()
    {
        // Unity defers Destroy to the end of the frame, so the old rows stay in the hierarchy
        // during the current frame.
        foreach (Transform child in achievementsParentGO.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Achievement achievement in GameManager.instance.achievementManager.achievements)
        {
            GameObject newGO = Instantiate(achievementPrefab, achievementPrefab.transform.position, achievementPrefab.transform.rotation);
            // Passing false keeps the prefab's local position, rotation and scale under the new
            // parent, so the layout lays out the row as authored.
            newGO.transform.SetParent(achievementsParentGO.transform, false);
            newGO.transform.GetComponent<AchievementUI>().achievement = achievement;
            newGO.transform.GetComponent<AchievementUI>().Init();
        }

    }

    /// <summary>
    /// Captures the fitted size, turns the ContentSizeFitter off, then writes the same size back,
    /// so the content rect keeps the size the fitter last computed.
    /// </summary>
    void DisableFitter()
    {
        RectTransform rt = achievementsParentGO.GetComponent<RectTransform>();

        Vector2 sizeDelta = rt.sizeDelta;
        Debug.Log("size"+sizeDelta);

        achievementsParentGO.GetComponent<ContentSizeFitter>().enabled = false;

        rt.sizeDelta = sizeDelta;
    }

    public void Open()
    {
        UpdateUIs();
    }

    public void UpdateUIs()
    {
        // GetComponentsInChildren without includeInactive returns only active rows.
        foreach (AchievementUI achievementUI in achievementsParentGO.GetComponentsInChildren<AchievementUI>())
        {
            achievementUI.UpdateElement();
        }
    }
}
