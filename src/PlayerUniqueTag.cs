/*
 * Holds a string set on the component, distinct from the GameObject's built-in tag.
 */
using UnityEngine;

public class PlayerUniqueTag : MonoBehaviour
{
    public string Tag;
}
