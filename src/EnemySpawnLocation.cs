/*
 * Inspector settings for an enemy spawn point: enemy type, area name, kill count and companion
 * link.
 */
using UnityEngine;

public class EnemySpawnLocation : MonoBehaviour
{
    public GameObject specialBossChest;
    public enum EnemyType { NORMAL, ELITE, BOSS, SPECIAL_BOSS }
    public EnemyType enemyType;
    public string areaName = string.Empty;
    public int enemiesNeedToKill = 10;
    public bool isCompanionLocation = false;
    public int companionId = 0;
}
