/*
 * Every five seconds, starting at once, rolls a small chance to spawn a bonus monster beside the
 * current enemy spawn point.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class RandomBonusMonsterManager : MonoBehaviour
{

    public GameObject monsterPrefab;
    public GameObject monsterPrefab2;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("CheckSpawn",0,5);
    }

    void CheckSpawn()
    {
        // The values run from 1 to 99, so only 97, 98 and 99 pass: 3 chances in 99.
        if(Random.Range(1,100)>96)
            SpawnMonster();
    }

    public void SpawnMonster()
    {
        var spawnLocation = GameManager.instance.GetCurrentEnemySpawnLocation();
        Vector3 startPosition;
        Quaternion rotation;
        // With equal odds, the monster starts 2 units to the left, turned to face right, or 2
        // units to the right, turned to face left, so it crosses in front of the spawn point.
        if (Random.Range(1, 3) == 1)
        {
            startPosition = spawnLocation.transform.position + -spawnLocation.transform.right * 2 + spawnLocation.transform.forward * 0.6f + new Vector3(0, Random.Range(-0.8f,0f),0);
            rotation = Quaternion.Euler(0, 90f, 0);
        }   
        else
        {
            startPosition = spawnLocation.transform.position + spawnLocation.transform.right * 2 + spawnLocation.transform.forward * 0.6f + new Vector3(0, Random.Range(-0.8f, 0f), 0);
            rotation = Quaternion.Euler(0, -90f, 0);
        }
        

        GameObject prefab;

        // Each of the two prefabs has an equal chance, because Random.Range(1, 3) returns 1 or 2.
        if (Random.Range(1, 3) == 1)
            prefab = monsterPrefab;
        else
            prefab = monsterPrefab2;


        var monsterGO = Instantiate(prefab, startPosition, spawnLocation.transform.rotation * rotation);
        monsterGO.GetComponent<RandomBonusMonster>().targetPosition = startPosition + new Vector3(4,0,0);
    }
}
