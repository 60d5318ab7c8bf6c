/*
 * Hides every held object, then with a chance of pesent in 100 shows one of them at random, at
 * Start and from the context menu.
 */
using UnityEngine;
public class RandomObjectInHand : MonoBehaviour
{
    public GameObject[] inHandObjects;
    public int pesent = 50;
    void Start()
    {
        ChangeObject();
    }

    [ContextMenu("ChangeObject")]
    public void ChangeObject()
    {
        for (int i = 0; i < inHandObjects.Length; i++)
        {
            inHandObjects[i].SetActive(false);
        }
        // Range(0, 100) yields 0 to 99, so pesent 50 passes half the time, 0 never passes and 100
        // always passes.
        if (Random.Range(0, 100) < pesent)
        {
            inHandObjects[Random.Range(0, inHandObjects.Length)].SetActive(true);
        }
    }
}
