/*
 * In Awake, sets a windowed resolution whose width is the height times 1.66667: a height of 1080
 * gives a width of 1800.
 */
using UnityEngine;
public class SetScreen : MonoBehaviour
{
    void Awake()
    {
        float width = Screen.height * 1.66667f;
        Screen.SetResolution((int)width, Screen.height, false);
        Debug.Log("SetScreen");
    }
    void Start()
    {
    }
}
