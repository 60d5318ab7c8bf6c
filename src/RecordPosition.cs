/*
 * Holds a world position and Euler rotation that can be captured from a Transform, copied from
 * another record or applied back to one. Entering a trigger sets the shared game rule's comeEnd
 * flag.
 */
using UnityEngine;


public class RecordPosition : MonoBehaviour
{
    public bool iscomeend = true;
    public LayerMask triggerLayer = -1;
    public Vector3 pos;
    public bool isForward;
    public Vector3 rota;
    public int NowIndex;
    public Color color;
    public Mesh mesh;

    /// <summary>
    /// Each copy bumps NowIndex by one; color and mesh are not copied.
    /// </summary>
    public void CopyInfo(RecordPosition info)
    {
        this.NowIndex++;
        this.pos = info.pos;
        this.isForward = info.isForward;
        this.rota = info.rota;
    }

    public void CopyToPos(Transform target)
    {
        this.pos = target.position;
        this.rota = target.eulerAngles;
    }

    bool CheckAngle()
    {
        return false;
    }

    public void RecordPos(Transform target)
    {
    }

    public void SetToPos(Transform target)
    {
        target.position = this.pos;
        target.eulerAngles = this.rota;
    }

    void OnTriggerEnter(Collider coll)
    {
        // Matches only when triggerLayer holds exactly the collider's layer and no other layer.
        if(triggerLayer.value == LayerMask.GetMask(LayerMask.LayerToName(coll.gameObject.layer)))
        {
            if(iscomeend)
            {
                // The flag is set to iscomeend's value.
                CarParkGameRule.single.comeEnd = true;
            }
            else
            {
                CarParkGameRule.single.comeEnd = false;
            }
        }
    }

    /// <summary>
    /// For p1=(0,0,0) and p2=(1,0,1), Atan gives 45 degrees, and the first branch adds 180 to give
    /// 225 degrees, returned as about 3.93 radians.
    /// </summary>
    public float GetAngle(Vector3 p1, Vector3 p2)
    {
        float angle = Mathf.Atan((p2.z - p1.z) / (p2.x - p1.x)) * 180 / Mathf.PI;
        if (p1.x < p2.x && p1.z < p2.z)
            angle += 180;
        else if (angle < 0 && p1.x > p2.x)
            angle = 360 + angle;
        else if (angle <= 0 && p1.x < p2.x)
            angle = 180 + angle;
        return angle * Mathf.Deg2Rad;
    }
}
