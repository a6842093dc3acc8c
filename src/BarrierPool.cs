/*
 * Recycles a fixed pool of barriers instead of creating new ones. Start instantiates the whole
 * pool at one random position. While the game is not over, Update moves the next barrier in turn
 * to a new random x at the spawn height every spawnRate seconds. Each spawn can also cut spawnRate
 * by one second, down to a floor of one, so barriers come faster as play goes on.
 */
using UnityEngine;

public class BarrierPool : MonoBehaviour
{
    public int barrierPoolSize = 10;
    public float spawnRate = 4f;
    public GameObject barrierPrefab;
    private GameObject[] barrier;
    private Vector2 barrierPoolPosition;
    private float timeSinceLastSpawned;
    private float spawnYPosition = 5.5f;
    private int currentBarrier = 0;
    public float barrierMin = -1f;
    public float barrierMax = 3.5f;

    public float timeDelay = 1.0f;
    private float lastIncreased;
    private float spawnXPosition;
    private float spawnXPosition2;

    void Start()
    {
        spawnXPosition = Random.Range(barrierMin, barrierMax);
        barrierPoolPosition = new Vector2(spawnXPosition, spawnYPosition);
        barrier = new GameObject[barrierPoolSize];

        for (int i = 0; i < barrierPoolSize; i++)
        {
            barrier[i] = (GameObject) Instantiate(barrierPrefab, barrierPoolPosition, Quaternion.identity);
        }
    }

    void Update()
    {
        timeSinceLastSpawned += Time.deltaTime;

        if(GameControlFree.instance.gameOver == false && timeSinceLastSpawned >= spawnRate)
        {
            timeSinceLastSpawned = 0;
            spawnXPosition2 = Random.Range(barrierMin, barrierMax);
            barrier[currentBarrier].transform.position = new Vector2(spawnXPosition2, spawnYPosition);
            // The index wraps to 0 after the last slot, so with 10 barriers the eleventh spawn
            // reuses the first one.
            currentBarrier++;
            if(currentBarrier >= barrierPoolSize)
            {
                currentBarrier = 0;
            }

            // This is checked only when a spawn happens, so spawnRate drops at most once per
            // spawn: 4, 3, 2, 1, then it stays at 1.
            if(Time.time > timeDelay + lastIncreased)
            {
                lastIncreased = Time.time;
                spawnRate -= 1f;
                if(spawnRate <= 1)
                {
                    spawnRate = 1;
                }
            }

        }
    }
}
