/*
 * Moves the camera each frame toward a target that sits `high` above the player on y and `z_len`
 * back from the player on z, with x matching the player. Each axis steps by a fixed fraction of
 * its remaining gap, so the camera slows as it closes in. A forward raycast checks for colliders
 * ahead: on a hit the height target drops to 2 and the camera moves back or forward depending on
 * how far it is behind the player, otherwise the height target returns to 3. `player` must be
 * assigned before Start runs, since Start reads its position.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject player;
    [SerializeField] private float high = 3f;
    [SerializeField] private float z_len = 3f;
    [SerializeField] private float len_in_z = 3f;
    [SerializeField] private float ray_lenght = 10f;
    [SerializeField] private float camera_speed_x = 0.02f;
    [SerializeField] private float camera_speed_y = 0.02f;
    [SerializeField] private float camera_speed_z = 0.02f;
    /// <summary>
    /// Absolute per-axis distances from the camera to its target, recomputed at the top of every
    /// Update before use.
    /// </summary>
    private float len_to_player_x;
    private float len_to_player_y;
    private float len_to_player_z;
    public LayerMask Mask;
    // Start is called before the first frame update
    void Start()
    {
        Mask = 1 << 1;
        Vector3 p = player.transform.position;
        // Only x and height are snapped here; the camera's own z is kept and converges through
        // Update.
        transform.position = new Vector3(p.x, high, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        int KEY_X = 0;
        int KEY_Y = 0;
        int KEY_Z = 0;
        Vector3 p = player.transform.position;
        if(transform.position.x > p.x)
        {
            len_to_player_x = transform.position.x - p.x;
        }
        else
        {
            len_to_player_x = p.x - transform.position.x;
        }

        // The y target is p.y + high, and both branches yield the absolute gap to it.
        if(transform.position.y - high > p.y)
        {
            len_to_player_y = transform.position.y - high - p.y;
        }
        else
        {
            len_to_player_y = p.y + high - transform.position.y;
        }

        // Both branches give the absolute gap between the camera z and p.z - z_len.
        if(transform.position.z + z_len > p.z)
        {
            len_to_player_z = transform.position.z + z_len - p.z;
        }
        else
        {
            len_to_player_z = p.z - z_len - transform.position.z;
        }

        // The sign of each KEY picks the direction; it stays 0 on exact alignment, so that axis
        // does not move.
        if (transform.position.x < p.x)
        {
            KEY_X = 1;
        }
        else if (transform.position.x > p.x)
        {
            KEY_X = -1;
        }

        if (transform.position.y < p.y + high)
        {
            KEY_Y = 1;
        }
        else if (transform.position.y > p.y + high)
        {
            KEY_Y = -1;
        }
        // The camera's local forward expressed in world space, used as the ray direction.
        Vector3 direction = transform.TransformDirection(Vector3.forward);
        // The ray has no layer mask, so any collider ahead within ray_lenght counts as an
        // obstruction.
        if (Physics.Raycast(transform.position,direction, ray_lenght))
        {
            KEY_Z = 1;

            // For example, with len_in_z 3 and the player at z 10, a camera at z 8 (past 7) gets
            // KEY_Z -1, while a camera at z 6 gets KEY_Z 1 plus an extra fixed forward step this
            // frame.
            if (transform.position.z > p.z - len_in_z)
            {
                KEY_Z = -1;
                high = 2;
            }
            else
            {
                KEY_Z = 1;
                high = 2f;
                transform.Translate(0, 0, KEY_Z * camera_speed_z);
            }
        }
        else if(transform.position.z < p.z - z_len)
        {
            KEY_Z = 1;
            high = 3;

        }
        else if(transform.position.z > p.z - z_len)
        {
            KEY_Z = -1;
            high = 3;
        }
        // Translate works in local space here, with step = speed × sign × gap; with camera_speed_x
        // 0.02 and a 5-unit x gap, this frame moves the camera 0.1.
        transform.Translate(camera_speed_x * KEY_X * len_to_player_x ,camera_speed_y * KEY_Y  *  len_to_player_y , camera_speed_z * KEY_Z * len_to_player_z);
    }
}
