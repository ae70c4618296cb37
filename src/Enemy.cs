/*
 * Tracks one enemy's health and turns clicks and other damage into health loss, HP display updates
 * and death. Clicks go through Clicked, which works out the click damage and passes it to Hurt.
 * Once isDead is set, by death, PlayerGoToNextLevel or BossKillFailed, Hurt ignores all further
 * damage.
 */
using DG.Tweening;
using UnityEngine;

public class Enemy : MonoBehaviour
{

    /// <summary>
    /// Both stay at 100 until InitHealth sets them; Hurt shows health / maxHealth as the HP bar
    /// fill.
    /// </summary>
    private double maxHealth = 100;
    private double health = 100;

    private Animator animator;
    private bool isDead;

    public Transform spawnPosition;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }
    void Start()
    {

    }

    void Update()
    {

    }

    public void InitHealth(double _maxHealth)
    {
        maxHealth = _maxHealth;
        health = _maxHealth;
    }

    void OnMouseDown()
    {
        // Clicks that land on UI are ignored.
        if(GameManager.instance.IsPointerOverUIObject())
            return;

        Clicked(true);
    }

    public void Clicked(bool _isManualClick = false)
    {
        double clickDamage = GameManager.instance.GetClickDamage();
        bool isCritical = GameManager.instance.IsCriticalClick();

        // A critical hit doubles the damage, then adds the summed item percentages from companions
        // at level 1 or more: 10 becomes 20, and with modifiers totalling 50 it becomes 30.
        if (isCritical)
        {
            clickDamage *= 2;

            double criticalModifiers = 0;
            foreach (Companion companion in GameManager.instance.companions)
            {
                if (companion.level >= 1)
                {
                    foreach (Item item in companion.equippedItems)
                    {
                        criticalModifiers += item.criticalClickDamageModifier;
                    }
                }
            }

            clickDamage += clickDamage * (criticalModifiers / 100f);
        }

        if (!isDead)
        {
            if(_isManualClick)
                GameManager.instance.statsManager.IncreaseStat("tapCount");
            GameManager.instance.EnemyHurtFromClick(clickDamage, isCritical);
        }

        // Called even when dead; Hurt then returns at once.
        Hurt(clickDamage, true);
    }

    public void PlayerGoToNextLevel()
    {
        isDead = true;
        Destroy(gameObject);
    }

    public void Hurt(double damageAmount, bool needAnimation = false)
    {
        if (isDead)
        {
            return;
        }

        if(damageAmount <= 0)
            return;

        // Stats and the quest get the full amount, even past zero: 50 damage on 30 health adds 50.
        GameManager.instance.statsManager.IncreaseStat("statDamageDealt", damageAmount);
        GameManager.instance.dailyQuestManager.AddAmount(damageAmount, DailyQuestManager.QuestType.DEAL_DAMAGE);

        health -= damageAmount;
        if (health < 0)
        {
            health = 0;
        }

        if(health == 0) {
            GameManager.instance.SetEnemyHpText("Dead");
        } else {
            GameManager.instance.SetEnemyHpText(GameManager.ToScientificString(health));
        }
        GameManager.instance.SetEnemyHpFill((float)(health / maxHealth));



        if (health == 0)
        {
            // isDead is set before EnemyDead, so later hits do nothing. The 2 s destroy delay
            // covers PlayDiePhase's 1 s delay plus its 1 s sink.
            isDead = true;
            PlayDiePhase();
            GameManager.instance.EnemyDead(this);
            Destroy(gameObject, 2f);
        } else if (needAnimation)
        {
            animator.SetTrigger("Hit");
        }
    }

    public void PlayDiePhase()
    {
        transform.DOMoveY(spawnPosition.position.y - 0.5f, 1f).SetEase(Ease.InQuad).SetDelay(1f);
        animator.SetTrigger("Die");
    }

    public void BossKillFailed()
    {
        isDead = true;
        transform.DOMoveY(spawnPosition.position.y - 2.5f, 1f).SetEase(Ease.InQuad);
    }

    private void OnTriggerEnter(Collider other)
    {
        
    }
}
