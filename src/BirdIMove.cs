/*
 * Flies the object around a loop of three waypoints in the order 1, 2, 3, then back to 1. Each
 * frame it eases its rotation toward the current waypoint and moves straight at it at speed units
 * per second. Arrival is tested in a ±3 box on x and z only, so height is ignored. On arrival the
 * flags switch to the next waypoint.
 */
using UnityEngine;

public class BirdIMove : MonoBehaviour
{
    public GameObject position1;
    public GameObject position2;
    public GameObject position3;
    /// <summary>
    /// Start sets P1, and each arrival check sets exactly one of the three flags.
    /// </summary>
    bool P1, P2, P3;
    /// <summary>
    /// Units per second for MoveTowards. A value of 0 leaves the bird in place while it still
    /// turns.
    /// </summary>
    public int speed;
    // Use this for initialization
    void Start()
    {
        P1 = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (P1)
        {
            // Despite its name, this holds the waypoint's world position. The direction comes from
            // subtracting the bird's position on the next line.
            Vector3 relativePos = position1.transform.position;
            Quaternion rotation = Quaternion.LookRotation(relativePos - transform.position, Vector3.up);
            // Slerps by deltaTime * 2 of the remaining angle, about 0.033 per frame at 60 fps, so
            // the turn slows as it nears the target heading.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
            transform.position = Vector3.MoveTowards(transform.position, position1.transform.position, Time.deltaTime * speed);
        }
        else if (P2)
        {
            Vector3 relativePos = position2.transform.position;
            Quaternion rotation = Quaternion.LookRotation(relativePos - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
            transform.position = Vector3.MoveTowards(transform.position, position2.transform.position, Time.deltaTime * speed);
        }
        else if (P3)
        {
            Vector3 relativePos = position3.transform.position;
            Quaternion rotation = Quaternion.LookRotation(relativePos - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
            transform.position = Vector3.MoveTowards(transform.position, position3.transform.position, Time.deltaTime * speed);   
        }

        // Example: with waypoint 1 at x = 10, z = 5, any x from 7 to 13 and z from 2 to 8 counts
        // as arrival, whatever the height. The checks run in order 1, 2, 3, so if two boxes
        // overlap, the later one decides.
        if (transform.position.x <= position1.transform.position.x + 3 && transform.position.x >= position1.transform.position.x - 3 &&
            transform.position.z <= position1.transform.position.z + 3 && transform.position.z >= position1.transform.position.z - 3)
        {
            P2 = true;
            P1 = false;
            P3 = false;
        }
        if (transform.position.x <= position2.transform.position.x + 3 && transform.position.x >= position2.transform.position.x - 3 &&
    transform.position.z <= position2.transform.position.z + 3 && transform.position.z >= position2.transform.position.z - 3)
        { 
            P2 = false;
            P1 = false;
            P3 = true;
        }
        if (transform.position.x <= position3.transform.position.x + 3 && transform.position.x >= position3.transform.position.x - 3 &&
transform.position.z <= position3.transform.position.z + 3 && transform.position.z >= position3.transform.position.z - 3)
        { 
            P2 = false;
            P1 = true;
            P3 = false;
        }
    }
}
