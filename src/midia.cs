/*
 * Switches between two music sources as this object enters triggers: "start" stops source 1 and
 * plays source 0, and "stair" stops source 0 and plays source 1. Each counter lets its switch fire
 * only on the first entry, until entering the other tag resets it. audiosource needs at least two
 * entries.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class midia : MonoBehaviour
{
    public AudioClip[] audioclip;
    public AudioSource[] audiosource;
    private int count_start;
    private int count_boss;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "start")
        {
            // Repeated "start" entries only raise the counter, so the music restarts only after a
            // "stair" entry resets count_start to 0.
            if (count_start == 0)
            {
                audiosource[1].Stop();
                audiosource[0].Play();
                if(count_boss > 0)
                {
                    count_boss = 0; 
                }
            }
            count_start++;
        }
        if (other.tag == "stair")
        {
            // Mirrors the start branch: the boss track plays only when count_boss is 0, which
            // needs a "start" entry after the last switch.
            if (count_boss == 0)
            {
                audiosource[0].Stop();
                audiosource[1].Play(1);
                if(count_start > 0)
                {
                    count_start = 0;
                }
            }
            count_boss++;
        }
    }
}
