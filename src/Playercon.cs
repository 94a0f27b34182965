/*
 * Moves a 3D Rigidbody on x and z from arrow keys, with Space to jump and a speed cap per axis.
 * Shift sprints on x, and left and down input stop past x -40 and z -30. Trigger contacts with tag
 * "gassi" or "enemy" load DeadScene, and "goal" loads ClearScene. Falling below y -30 resets the
 * position to (0, 2, 0). BossMove locates this component to find the player it chases.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Playercon : MonoBehaviour
{
    private Rigidbody rigid;
    [SerializeField] private float jumpforce = 1200f;
    [SerializeField] private float walkforce = 30f;
    [SerializeField] private float maxwalkspeed = 5f;
    public LayerMask Mask;
    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody>();
        Mask = 1 << 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && rigid.velocity.y == 0)
        {
            rigid.AddForce(transform.up * jumpforce);
        }
        int x_direction = 0;
        if (Input.GetKey(KeyCode.RightArrow))
        {
            walkforce = 30;
            maxwalkspeed = 5;
            x_direction = 1;
            if (Input.GetKey(KeyCode.LeftShift))
            {
                walkforce = 60;
                maxwalkspeed = 15;
                x_direction = 1;
            }
        }

        // Left input is ignored once x is at or below -40, and the left sprint only applies while
        // x is above -20.
        if (Input.GetKey(KeyCode.LeftArrow) && transform.position.x > -40)
        {
            walkforce = 30;
            maxwalkspeed = 5;
            x_direction = -1;
            if (Input.GetKey(KeyCode.LeftShift) && transform.position.x > -20)
            {
                walkforce = 60;
                maxwalkspeed = 15;
                x_direction = -1;
            }
        }
        // Up and Down overwrite the walkforce and maxwalkspeed shared with x, so holding
        // Right+Shift together with Up cuts the x push from 60 to 15 and the cap from 15 to 5.
        int z_direction = 0;
        if (Input.GetKey(KeyCode.UpArrow))
        {
            walkforce = 15;
            maxwalkspeed = 5;
            z_direction = 1;
        }
        if (Input.GetKey(KeyCode.DownArrow) && transform.position.z > -30)
        {
            walkforce = 15;
            maxwalkspeed = 5;
            z_direction = -1;
        }
        float abs_x = Mathf.Abs(rigid.velocity.x);
        // As on x, force past the cap is applied only when the key opposes the current z motion,
        // so the player can brake but not speed up.
        if (Mathf.Abs(rigid.velocity.z) < maxwalkspeed)
        {
            rigid.AddForce(transform.forward * z_direction * walkforce);
        }
        else
        {
            if (rigid.velocity.z > 0 && Input.GetKey(KeyCode.DownArrow))
            {
                rigid.AddForce(transform.forward * z_direction * walkforce);
            }
            if (rigid.velocity.z < 0 && Input.GetKey(KeyCode.UpArrow))
            {
                rigid.AddForce(transform.forward * z_direction * walkforce);
            }
        }
        if (abs_x < maxwalkspeed)
        {
            rigid.AddForce(transform.right * x_direction * walkforce);
        }
        else
        {
            if (rigid.velocity.x > 0 && Input.GetKey(KeyCode.LeftArrow))
            {
                rigid.AddForce(transform.right * x_direction * walkforce);
            }
            if (rigid.velocity.x < 0 && Input.GetKey(KeyCode.RightArrow))
            {
                rigid.AddForce(transform.right * x_direction * walkforce);
            }
        }
        if (transform.position.y < -30f)
        {
            rigid.transform.position = new Vector3(0, 2, 0);
        }
    }
    /// <summary>
    /// The two tag checks are separate ifs, not else-if, so each one is tested on every contact.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "gassi" || other.tag == "enemy")
        {
            SceneManager.LoadScene("DeadScene");
        }
        if (other.tag == "goal")
        {
            Debug.Log("골");
            SceneManager.LoadScene("ClearScene");
        }
    }
}
