/*
 * Recenters the two assigned paddle objects vertically, setting each world y position to zero
 * while keeping x and z as they were.
 */
using UnityEngine;

public class PongPlayer : MonoBehaviour
{
    public GameObject playerLeft;
    public GameObject playerRight;

    /// <summary>
    /// Both paddle fields must be assigned, or the transform access throws.
    /// </summary>
    public void PosReset()
    {
        playerLeft.transform.position = new Vector3(
            playerLeft.transform.position.x,
            0,
            playerLeft.transform.position.z);

        playerRight.transform.position = new Vector3(
            playerRight.transform.position.x,
            0,
            playerRight.transform.position.z);
    }
}
