/*
 * Opens a door when a qualifying collider enters this trigger, and closes it once every tracked
 * collider has left. OnTriggerEnter and OnTriggerExit share triggerInList and inOpenFlag.
 * Colliders that pass TriggerCondition are added to and removed from the list. ToggleDoorState
 * sets the flag and plays the door tweens. An empty list closes the door.
 */
using System.Collections.Generic;
using UnityEngine;

public class DoorTrigger : MonoBehaviour
{
    public string targetLayerName;
    public string openDoorName;
    public UITween[] openDoorTweens;
    public string closeDoorName;
    public UITween[] closeDoorTweens;
    public bool inOpenFlag;
    public List<Collider> triggerInList = new List<Collider>();
    public float maxSpeed = 2;
   
    void Start()
    {
        
    }
    void Update()
    {
       
    }
    private void OnTriggerEnter(Collider other)
    {
        // While the door is open, new entries are only tracked, so it stays open until every one
        // has left.
        if (inOpenFlag)
        {
            if (TriggerCondition(other) && !triggerInList.Contains(other))
            {
                triggerInList.Add(other);
            }
            return;
        }
        if (TriggerCondition(other))
        {
            if (!triggerInList.Contains(other))
            {
                triggerInList.Add(other);
                ToggleDoorState(true);
                Rigidbody rigit = other.gameObject.GetComponentInParent<Rigidbody>();

                // Caps the speed without changing direction: a velocity of magnitude 5 with
                // maxSpeed 2 becomes the normalized vector times 2. Only the collider that opens
                // the door is slowed.
                if (rigit.velocity.magnitude > maxSpeed)
                {
                    rigit.velocity = rigit.velocity.normalized * maxSpeed;
                }
            }
        }
    }
    public bool TriggerCondition(Collider other)
    {
        // A collider qualifies only while this component is enabled, its root object is on the
        // layer named by targetLayerName, and it is solid rather than a trigger.
        if (this.enabled && other.transform.root.gameObject.layer == LayerMask.NameToLayer(targetLayerName) && !other.isTrigger)
        {
            return true;
        }
        return false;
    }
    private void OnTriggerExit(Collider other)
    {
        if (!inOpenFlag)
        {
            return;
        }
        if (TriggerCondition(other))
        {
            if (triggerInList.Contains(other))
            {
                triggerInList.Remove(other);
            }
            // The count is checked even when the leaving collider was never in the list, so any
            // qualifying exit while the list is empty closes the door.
            if (triggerInList.Count == 0)
            {
                ToggleDoorState(false);
            }
        }
    }
    public void ToggleDoorState(bool targetState)
    {
        inOpenFlag = targetState;
        if (targetState)
        {
            // A non-empty tween name takes precedence, and the tween arrays are used only when
            // that name is null or empty.
            if (!string.IsNullOrEmpty(openDoorName))
            {
                UITween.ShowTween(openDoorName);
            }
            else
            {
                for (int i = 0; i < openDoorTweens.Length; i++)
                {
                    openDoorTweens[i].Show();
                }
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(closeDoorName))
            {
                UITween.HideTween(closeDoorName);
            }
            else
            {
                for (int i = 0; i < closeDoorTweens.Length; i++)
                {
                    closeDoorTweens[i].Hide();
                }
            }
        }
    }
}
