using UnityEngine;

public class BossMove : MonoBehaviour
{
    public GameObject player;

    private Rigidbody rigid;
    [SerializeField] private float boss_speed = 1f;
    [SerializeField] private int key_x;
    [SerializeField] private int key_z;
    // Start is called before the first frame update
    void Start()
    {
        // Throws if no Playercon exists in the scene, and the boss then fails every frame.
        player = FindObjectOfType<Playercon>().gameObject;
        rigid = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Direction is recomputed every frame; when the boss is level with the player on an axis,
        // the reset value of 0 stops it pushing on that axis.
        Vector3 pp = player.transform.position;
        Vector3 p = transform.position;
        key_x = 0;
        key_z = 0; 
        if (pp.x > p.x){
            key_x = 1;
        }
        if (pp.x < p.x)
        {
            key_x = -1;
        }
        if (pp.z > p.z)
        {
            key_z = 1;
        }
        if (pp.z < p.z)
        {
            key_z = -1;
        }
        rigid.AddForce(transform.right * key_x * boss_speed);
        rigid.AddForce(transform.forward * key_z * boss_speed);
        // Falling below -20 removes the boss, so knocking it off the stage ends the chase.
        if(transform.position.y < -20)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "enemys_destroy")
        {
            Destroy(gameObject);
        }
    }
}
