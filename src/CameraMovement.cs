/*
 * After each frame's Updates, places the camera at the player plus an offset, clamped to a
 * rectangle, with z fixed at -1.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public Transform playerTransform;
    public Vector3 offset;           

    public float minX = -10f;
    public float maxX = 10f;
    public float minY = -10f;
    public float maxY = 10f;

    void LateUpdate()
    {
        Vector3 pos = playerTransform.position + offset;
        pos.x = Mathf.Clamp(pos.x, minX, maxX);
        pos.y = Mathf.Clamp(pos.y, minY, maxY);
        pos.z = -1;

        // Compares raw positions, not the offset target.
        if(playerTransform.position.x != transform.position.x || playerTransform.position.y != transform.position.y)
        {
            transform.position = pos;
        }
    }
}
