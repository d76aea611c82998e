/*
 * Destroys its own game object destroyAfter seconds after Start runs.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour
{
    public float destroyAfter = 1;

    void Start()
    {
        Invoke("SelfDestroy", destroyAfter);
    }

    void SelfDestroy()
    {
        Destroy(this.gameObject);
    }
}
