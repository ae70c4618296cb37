using DG.Tweening;
using UnityEngine;

public class MenuNotificationUI : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Pulses to 1.1 scale and back; a loop count of -1 never ends.
        GetComponent<RectTransform>().DOScale(1.1f, 0.2f).SetLoops(-1,LoopType.Yoyo);
    }
   

}
