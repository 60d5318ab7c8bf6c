using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A bus stop. Once the car is parked in its area, passengers get off from the door to the free get-off spots and
/// stay there, and get on from the get-in spots to the door and vanish. When none is walking any more the stop
/// destroys itself, which completes its BusMissionNode.
/// </summary>
public class BusParkMission : MonoBehaviour
{
    public ParkArea parkArea;
    public PeoplePositions positions;
    public Transform door;
    private List<DancePeople> walkers = new List<DancePeople>();
    private bool started;

    void Update()
    {
        if (!started)
        {
            if (parkArea.isCarIn)
                StartStop();
            return;
        }
        for (int i = 0; i < walkers.Count; i++)
        {
            if (walkers[i].InActionState())
                return;
        }
        Destroy(gameObject);
    }

    void StartStop()
    {
        started = true;
        for (Transform spot = positions.RandomGetOffPosition(); spot != null; spot = positions.RandomGetOffPosition())
        {
            Walk(PeopleLoader.loader.GetAdultPrefab(), door, spot, false);
        }
        for (Transform spot = positions.RandomGetInPosition(); spot != null; spot = positions.RandomGetInPosition())
        {
            Walk(PeopleLoader.loader.GetChildPrefab(), spot, door, true);
        }
    }

    void Walk(DancePeople prefab, Transform from, Transform to, bool getIn)
    {
        GameObject people = Instantiate(prefab.gameObject, from.position, from.rotation) as GameObject;
        people.SetActive(true);
        DancePeople walker = people.GetComponent<DancePeople>();
        // A delay lets the walker's Start play idle first; spacing it sends passengers one after another.
        walker.WalkToTarget(new Transform[] { to }, getIn, (walkers.Count + 1) * 0.5f);
        walkers.Add(walker);
    }
}
