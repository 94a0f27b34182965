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
        if(other.tag == "Player")
        { 
            Destroy(enemy_spawn); 
        }
    }
}
