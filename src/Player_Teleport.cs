/*
 * While this object is inside a Teleporter trigger, pressing T moves it to that teleporter's
 * destination.
 */
using UnityEngine;

public class Player_Teleport : MonoBehaviour
{
    private GameObject currentTeleporter;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.T) && currentTeleporter != null)
        {
            transform.position = currentTeleporter.GetComponent<Teleporter>().GetDestination().position;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Teleporter"))
        {
            currentTeleporter = other.gameObject;
        }
    }


    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Teleporter"))
        {
            // Clears only when leaving the teleporter it remembers, so leaving an overlapping one
            // keeps the newer teleporter active.
            if(other.gameObject == currentTeleporter)
            currentTeleporter = null;
        }
    }
}
