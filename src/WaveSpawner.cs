using UnityEngine;

/// <summary>
/// Sends wave n as n enemies, taken in turn from enemyPrefabs. Lives counts the enemies alive.
/// </summary>
public class WaveSpawner : MonoBehaviour
{
    public static float hiz;
    public static int Lives;
    public static bool won;

    public GameObject[] enemyPrefabs;
    public Transform spawnPoint;
    public GameObject wonPanel;
    // At 1.75x a frame moves an enemy speed * 0.035 units, which must stay under the 0.8 that a
    // waypoint's 0.4 reach spans.
    public float speed = 10f;
    public float timeBetweenWaves = 5f;
    public float timeBetweenEnemies = 0.5f;
    public float countdown = 2f;

    private int waveIndex = 0;
    private int kalan = 0;
    private int sira = 0;
    private float arakalan = 0f;

    void Start()
    {
        hiz = speed;
        Lives = 0;
        won = false;
    }

    void Update()
    {
        if (kalan > 0)
        {
            arakalan -= Time.deltaTime;
            if (arakalan <= 0f)
            {
                SpawnEnemy();
                arakalan = timeBetweenEnemies;
            }
        }

        // The level is won once the last wave is sent and every enemy of it is gone. Winning saves
        // "veri" + level, which unlocks the next level in LevelController.Start.
        if (waveIndex >= LevelController.levelWaveBitis)
        {
            if (kalan == 0 && Lives == 0)
            {
                PlayerPrefs.SetInt("veri" + LevelController.level, 1);
                wonPanel.SetActive(!won);
            }
            return;
        }

        countdown -= Time.deltaTime;
        if (countdown <= 0f)
        {
            waveIndex++;
            kalan += waveIndex;
            countdown = timeBetweenWaves;
        }
    }

    void SpawnEnemy()
    {
        Instantiate(enemyPrefabs[sira % enemyPrefabs.Length], spawnPoint.position, spawnPoint.rotation);
        sira++;
        kalan--;
        Lives++;
    }
}
