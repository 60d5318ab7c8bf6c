/*
 * Drops this object onto the highest qualifying ground hit near it and then raises it by upOffset.
 * This runs in Awake, in Start or from the context menu, and twice if both flags are set.
 */
using UnityEngine;

class SetGroundPosition : MonoBehaviour
{
    public LayerMask groundLayer;
    public bool setTOGroundInAwake;
    public bool setTOGroundStart;
    public int groundDetectOffset = 1;
    public float upOffset = 0.05f;
    public Vector3 groundPosiiton = Vector3.zero;

    private void Awake()
    {
        if (setTOGroundInAwake)
        {
            SetTOGround();
        }
    }
    private void Start()
    {
        if (setTOGroundStart)
        {
            SetTOGround();
        }
    }
    [ContextMenu("SetTOGround")]
    public void SetTOGround()
    {
        SetToGroundPosiiton(gameObject, this.upOffset);
    }

    private void SetToGroundPosiiton(GameObject targetObject,float targetUpOffset)
    {
        // Deactivating first keeps the object's own colliders out of the raycast so it cannot land
        // on itself. It is reactivated after the move.
        targetObject.SetActive(false);
        groundPosiiton = GetGroundPosition(targetObject.transform.position) + targetUpOffset * Vector3.up;
        targetObject.transform.position = groundPosiiton;
        targetObject.SetActive(true);
    }
    public Vector3 GetGroundPosition(Vector3 sourcePosition)
    {
        return GetGroundPosition(sourcePosition, groundDetectOffset, groundLayer);
    }
    public static Vector3 GetGroundPosition(Vector3 sourcePosition, float detectOffset, int layerMask)
    {
        // With a source y of 5 and detectOffset 1, the ray runs from y 6 down to y 4. If nothing
        // qualifies, y 4 is returned; hits at 4.5 and 5.2 yield 5.2.
        Vector3 sourceHitPoint = sourcePosition - Vector3.up * detectOffset;
        var hitObject = Physics.RaycastAll(sourcePosition + Vector3.up * detectOffset, -(Vector3.up), detectOffset * 2, layerMask);
        for (int i = 0; i < hitObject.Length; i++)
        {
            // Trigger colliders count as ground only when their name contains "Ground".
            if (hitObject[i].collider.isTrigger && !hitObject[i].collider.name.Contains("Ground"))
            {
                continue;
            }
            if (hitObject[i].point.y > sourceHitPoint.y)
            {
                sourceHitPoint = hitObject[i].point;
            }
        }
        return sourceHitPoint;
    }
}
