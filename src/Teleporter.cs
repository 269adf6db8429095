/*
 * Holds the destination Transform that Player_Teleport moves the player to.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour
{
    [SerializeField] private Transform destination;

    public Transform GetDestination()
    {
        return destination;
    }
}
