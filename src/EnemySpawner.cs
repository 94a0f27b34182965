/*
 * Spawns enemy_prefab at this object's position and rotation every spawn_rate seconds, but only
 * after a collider tagged "Player" has entered its trigger at least once.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    [SerializeField] public float spawn_rate = 2.0f;
    public GameObject enemy_prefab;
    private float spawn_after_time;
    private int player_ck;
    // Start is called before the first frame update
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // The timer runs even before activation, so the first spawn comes on the first activated
        // frame if spawn_rate has already elapsed.
        spawn_after_time += Time.deltaTime;
        if (player_ck >= 1)
        {
            if (spawn_after_time >= spawn_rate)
            {
                spawn_after_time = 0f;
                Instantiate(enemy_prefab, transform.position, transform.rotation);
            }
        }


    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            player_ck++;
        }
    }
}
