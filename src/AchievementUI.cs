/*
 * Shows one achievement row and lets the player claim it. AchievementUIManager assigns achievement
 * and then calls Init, which pulls the name, description, reward and progress from
 * AchievementManager. The claim button is enabled only while the entry is claimable. Once claimed,
 * the button is replaced by a check mark.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementUI : MonoBehaviour
{
    public Achievement achievement;

    public Text achievementNameText;
    public Text descriptionText;
    public Text progressText;
    public Text rewardText;

    public GameObject claimButtonGO;
    public GameObject checkGO;

    /// <summary>
    /// The achievement field must be assigned before this runs, because UpdateElement dereferences
    /// it straight away.
    /// </summary>
    public void Init()
    {
        UpdateElement();
    }

    public void Claim()
    {
        // The row switches to its claimed look before the manager records the claim. The manager
        // call itself does not re-check claimability.
        claimButtonGO.SetActive(false);
        checkGO.SetActive(true);

        GameManager.instance.achievementManager.Claim(achievement);
    }

    public void UpdateElement()
    {
        achievementNameText.text = achievement.name;
        descriptionText.text = achievement.description;
        rewardText.text = achievement.gemReward.ToString();

        progressText.text = "Progress: " + GameManager.instance.achievementManager.GetProgress(achievement);

        // A claimed entry always shows the check mark. Otherwise the button stays visible and only
        // its interactable flag follows IsClaimable.
        if (GameManager.instance.achievementManager.IsClaimed(achievement))
        {
            claimButtonGO.SetActive(false);
            checkGO.SetActive(true);
        }
        else
        {
            if (GameManager.instance.achievementManager.IsClaimable(achievement))
            {
                claimButtonGO.GetComponent<Button>().interactable = true;
            }
            else
            {
                claimButtonGO.GetComponent<Button>().interactable = false;
            }

            claimButtonGO.SetActive(true);
            checkGO.SetActive(false);
        }

    }
}
