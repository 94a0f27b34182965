using UnityEngine;

public class enemy : MonoBehaviour
{
    public GameObject enemy_spawn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        // The tag check is for "Palyer", so only objects tagged with that spelling destroy the
        // linked spawner.
        if(other.tag == "Palyer")
        { 
            Destroy(enemy_spawn); 
        }
    }
}
