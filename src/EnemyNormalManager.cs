using UnityEngine;

/// <summary>
/// Spawner: while enabled, makes a copy of its enemy prefab at its own position every
/// spawnInterval seconds, the first one as soon as it runs.
/// </summary>
public class EnemyNormalManager : MonoBehaviour
{
    public GameObject enemyPrefab;
    public float spawnInterval = 3f;

    private float spawnTime;

    void Update()
    {
        spawnTime -= Time.deltaTime;
        if (spawnTime <= 0)
        {
            spawnTime = spawnInterval;
            Instantiate(enemyPrefab, transform.position, Quaternion.identity);
        }
    }
}
