/*
 * Moves the main object toward the target x, y, z over time seconds on each enabled axis, either
 * linearly or with a smoothstep ease. Setting startMove true starts one move. The next Update
 * records the start time and position, clears the flag and sets moving, which stays true until the
 * elapsed fraction reaches one.
 */
using UnityEngine;

public class MoveTo : MonoBehaviour
{
    public GameObject main;
    public bool xMove = true;
    public bool yMove = true;
    public bool zMove = true;
    public float time = 10f;
    public float x;
    public float y;
    public float z;
    public bool smooth = true;

    public bool startMove;
    float startTime;
    public bool moving = false;

    float timeShare;
    float totalX;
    float totalY;
    float totalZ;

    Vector3 startPos;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (startMove == true)
        {
            startTime = Time.time;
            moving = true;
            startMove = false;
            startPos = main.transform.position;
        }

        if (moving == true)
        {
            // This is the fraction of the move that has elapsed: with time 10 and 4 seconds passed
            // it is 0.4.
            timeShare = (Time.time - startTime) / time;
            if (xMove == true)
            {
                // The distance is measured from the recorded start, not the current position, so
                // each frame sets an absolute position. For example, start x 2, target 6 and
                // timeShare 0.5 give x 4 in the linear branch.
                totalX = x - startPos.x;
                if (smooth == false)
                {
                    main.transform.position = new Vector3(startPos.x + (timeShare * totalX), main.transform.position.y, main.transform.position.z);
                }
                else
                {
                    // smoothstep eases in and out and clamps its input to 0..1, so a timeShare of
                    // 0.5 gives 0.5 but 0.25 gives 0.15625.
                    main.transform.position = new Vector3(startPos.x + (Unity.Mathematics.math.smoothstep(0, 1, timeShare) * totalX), main.transform.position.y, main.transform.position.z);
                }
            }
            if (yMove == true)
            {
                totalY = y - startPos.y;
                if (smooth == false)
                {
                    main.transform.position = new Vector3(main.transform.position.x, startPos.y + (timeShare * totalY), main.transform.position.z);
                }
                else
                {
                    main.transform.position = new Vector3(main.transform.position.x, startPos.y + (Unity.Mathematics.math.smoothstep(0, 1, timeShare) * totalY), main.transform.position.z);
                }
            }
            if (zMove == true)
            {
                totalZ = z - startPos.z;
                if (smooth == false)
                {
                    main.transform.position = new Vector3(main.transform.position.x, main.transform.position.y, startPos.z + (timeShare * totalZ));
                }
                else
                {
                    main.transform.position = new Vector3(main.transform.position.x, main.transform.position.y, startPos.z + (Unity.Mathematics.math.smoothstep(0, 1, timeShare) * totalZ));
                }
            }

            // This check comes after the position writes, so the frame that reaches the end still
            // places the object before moving is cleared.
            if (timeShare >= 1)
            {
                moving = false;
            }
        }
    }
}
