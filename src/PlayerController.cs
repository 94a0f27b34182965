/*
 * Reads arrow keys each frame to jump, push the Rigidbody left or right under a speed cap, and
 * mirror the object through its x scale. Pressing E casts a short 2D ray along the facing
 * direction and moves whatever it hits on the mask layer to (0, -10, 0). Falling below y -30
 * resets the position to (-7, -2, 0).
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Rigidbody rigid;
    private Animator animator;
    [SerializeField] private float jumpforce = 1200f;
    [SerializeField] private float walkforce = 30f;
    [SerializeField] private float maxwalkspeed = 5f;
    public LayerMask Mask;
    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody>();
        // Selects only layer index 1; it is used by the E-key raycast.
        Mask = 1 << 1;
    }

    // Update is called once per frame
    void Update()
    {
        // A vertical velocity of exactly zero serves as the check that the body is not mid-air.
        if (Input.GetKeyDown(KeyCode.UpArrow) && rigid.velocity.y == 0) 
        {
            rigid.AddForce(transform.up * jumpforce);
        }
        int KEY = 0;
        // Left is checked after right, so holding both gives KEY -1. Shift raises the force to 60
        // and the cap to 15. These fields change only while an arrow is held, so the last values
        // carry into idle frames.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            walkforce = 30;
            maxwalkspeed = 5;
            KEY = 1;
            if (Input.GetKey(KeyCode.LeftShift))
            {
                walkforce = 60;
                maxwalkspeed = 15;
                KEY = 1;
            }
        }
        
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            walkforce = 30;
            maxwalkspeed = 5;
            KEY = -1; 
            if (Input.GetKey(KeyCode.LeftShift))
            {
                walkforce = 60;
                maxwalkspeed = 15;
                KEY = -1;
            }
        }
        // Below the cap, force is always applied. At or above the cap, force is applied only when
        // the key opposes the current motion. For example, with velocity.x 6, a cap of 5 and Left
        // held, a push of -30 brakes the body.
        if (Mathf.Abs(rigid.velocity.x) < maxwalkspeed) // 얼마나 잘 달리고있는지
        {
            rigid.AddForce(transform.right * KEY * walkforce);
        }
        else
        {
            if (rigid.velocity.x > 0 && Input.GetKey(KeyCode.LeftArrow))
            {
                rigid.AddForce(transform.right * KEY * walkforce);
            }
            if (rigid.velocity.x < 0 && Input.GetKey(KeyCode.RightArrow))
            {
                rigid.AddForce(transform.right * KEY * walkforce);
            }
        }
        if (KEY != 0)
        {
            // The x scale is set to -KEY, so facing right gives -1 and facing left gives 1.
            transform.localScale = new Vector3(-KEY,1f,1f);
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            RaycastHit2D hit;
            Vector3 direction = transform.TransformDirection(Vector3.right);
            // The unmasked ray only gates the action; the masked ray picks the object to move.
            if (Physics2D.Raycast(transform.position, direction, 3.0f) == true)
            {
                Debug.Log("hawawa");
                hit = Physics2D.Raycast(transform.position, direction, 3.0f, Mask);
                if (hit)
                {
                    hit.transform.position = new Vector3(0f, -10f, 0f);
                }
            }
        }
        if (transform.position.y < -30f)
        {
            rigid.transform.position = new Vector3(-7, -2, 0);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("골");
    }
}
