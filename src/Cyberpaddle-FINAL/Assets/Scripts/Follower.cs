/*
 * Makes the follower object track the point object on the chosen axes each frame, with a fixed
 * offset per axis. FollowerPosReset snaps it back to where it stood when Start ran.
 */
using UnityEngine;

public class Follower : MonoBehaviour
{
    public GameObject follower;

    public GameObject point;
    public bool followX;
    public bool followY;
    public bool followZ;
    public float xDifference;
    public float yDifference;
    public float zDifference;

    Vector3 startPos;

    // Start is called before the first frame update
    void Start()
    {
        startPos = follower.transform.position;
        FollowerPosReset();
    }

    // Update is called once per frame
    void Update()
    {
        if (followX == true)
        {
            // Each axis is written separately, so an axis whose flag is off keeps the follower's
            // own value. For example, point x 3 with xDifference 2 puts the follower at x 5.
            follower.transform.position = new Vector3(point.transform.position.x + xDifference, follower.transform.position.y, follower.transform.position.z);
        }
        if (followY == true)
        {
            follower.transform.position = new Vector3(follower.transform.position.x, point.transform.position.y + yDifference, follower.transform.position.z);
        }
        if (followZ == true)
        {
            follower.transform.position = new Vector3(follower.transform.position.x, follower.transform.position.y, point.transform.position.z + zDifference);
        }
    }

    public void FollowerPosReset()
    {
        follower.transform.position = startPos;
    }
}
