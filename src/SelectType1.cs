using UnityEngine;

/// <summary>
/// Page selector of the level list; it has no members of its own.
/// </summary>
public class SelectType1 : MonoBehaviour
{
}
