/*
 * A bonus flying enemy that moves forward until it is tapped twice, and pays out a gold pack on
 * the second tap. It removes itself three seconds after it starts, whether or not it was killed,
 * and it stops moving once dead.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class RandomBonusMonster : MonoBehaviour
{
    public Vector3 targetPosition;
    public Animator animator;
    int hitTimes;
    bool isDead;
    /// <summary>
    /// Units per second; over the three-second lifetime it covers 5.7 units.
    /// </summary>
    float speed = 1.9f;

    // Start is called before the first frame update
    void Start()
    {
        Destroy(this.gameObject, 3);
    }

    /// <summary>
    /// Unity only calls OnMouseDown on objects that have a collider.
    /// </summary>
    void OnMouseDown()
    {
        if(isDead)
            return;

        AudioManager.instance.TapAttack();

        hitTimes += 1;

        // The first tap plays the hit animation; the second tap kills it.
        if (hitTimes < 2)
        {
            animator.SetTrigger("Hit");
            return;
        }

        isDead = true;
        animator.SetTrigger("Die");

        AudioManager.instance.GoldDrop();
        GameManager.instance.statsManager.IncreaseStat("flyingBonusEnemyKilled");
        GameManager.instance.ShowGoldParticle(transform.position);

        // The integer Random.Range excludes its maximum, so the pack is 3 or 4 times the
        // maximum-level enemy gold.
        double goldPack = GameManager.instance.GetGoldForEnemyAtMaximumLevel() * Random.Range(3, 5);
        GameManager.instance.EarnGold(goldPack, false);

        var parentTransform = GameManager.instance.middleUiGO.GetComponent<RectTransform>();
        var viewportPosition = GameManager.instance.mainCamera.WorldToViewportPoint(transform.position);
        // Viewport coordinates run from 0 to 1 and become offsets from the UI centre. For example,
        // x 0.75 on a width of 1080 gives 810 minus 540, which is 270.
        Vector2 goldTextPosition = new Vector2(
            viewportPosition.x * parentTransform.sizeDelta.x - parentTransform.sizeDelta.x * 0.5f,
            viewportPosition.y * parentTransform.sizeDelta.y - parentTransform.sizeDelta.y * 0.5f);
        GameManager.instance.ShowGoldTextAtPosition(GameManager.ToScientificString(goldPack), goldTextPosition);
    }


    // Update is called once per frame
    void Update()
    {
        if (!isDead)
            transform.Translate(transform.forward * Time.deltaTime * speed, Space.World);
    }
}
