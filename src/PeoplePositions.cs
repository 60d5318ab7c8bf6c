/*
 * Hands out get-in and get-off points at random without repeats. Each call moves one Transform
 * from an empty list to the matching used list and returns it.
 */
using System.Collections.Generic;
using UnityEngine;
public class PeoplePositions : MonoBehaviour
{
    public List<Transform> emptyGetInPosition = new List<Transform>();
    public List<Transform> usedGetInPositionList = new List<Transform>();
    public List<Transform> emptyGetOffPosition = new List<Transform>();
    public List<Transform> usedGetOffPositionList = new List<Transform>();
    void Start()
    {
        for (int i = 0; i < emptyGetInPosition.Count; i++)
        {
            // The markers are deactivated at start, and only their Transforms are handed out.
            emptyGetInPosition[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < emptyGetOffPosition.Count; i++)
        {
            emptyGetOffPosition[i].gameObject.SetActive(false);
        }
    }
    void Update()
    {
    }
    public Transform RandomGetInPosition()
    {
        Transform position = null;
        if (emptyGetInPosition.Count > 0)
        {
            // Picks a random index: with 3 entries, Range(0, 300) yields 0 to 299, and 157 % 3
            // gives index 1. Returns null once the list is empty.
            position = emptyGetInPosition[Random.Range(0, emptyGetInPosition.Count * 100) % emptyGetInPosition.Count];
            usedGetInPositionList.Add(position);
            emptyGetInPosition.Remove(position);
        }
        return position;
    }
    public Transform RandomGetOffPosition()
    {
        Transform position = null;
        if (emptyGetOffPosition.Count > 0)
        {
            position = emptyGetOffPosition[Random.Range(0, emptyGetOffPosition.Count * 100) % emptyGetOffPosition.Count];
            usedGetOffPositionList.Add(position);
            emptyGetOffPosition.Remove(position);
        }
        return position;
    }
}
