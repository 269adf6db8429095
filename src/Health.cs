/*
 * Holds one float health value, serialized so it can be set in the Inspector.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    [SerializeField]
    public float health;
}
