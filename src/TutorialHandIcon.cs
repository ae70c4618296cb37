/*
 * Endlessly pulses this UI element's scale between its start and 1.1.
 */
using DG.Tweening;
using UnityEngine;

public class TutorialHandIcon : MonoBehaviour {

    private void Start() {
        this.transform.GetComponent<RectTransform>().DOScale(1.1f, 0.2f).SetLoops(-1, LoopType.Yoyo);
    }

}
