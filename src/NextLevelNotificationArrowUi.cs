using DG.Tweening;
using UnityEngine;

public class NextLevelNotificationArrowUi : MonoBehaviour
{

    Tween animTween;

    void Start()
    {
        // Loops forever, swinging x to -180 and back at 0.2 s per leg. OnDisable and OnEnable
        // pause and resume this same tween once Start has made it; the first OnEnable comes
        // before Start.
        animTween = transform.GetComponent<RectTransform>().DOAnchorPosX(-180, 0.2f).SetLoops(-1, LoopType.Yoyo);
    }

    private void OnDisable()
    {
        animTween?.Pause();
    }
    private void OnEnable()
    {
        animTween?.Play();
    }

}
