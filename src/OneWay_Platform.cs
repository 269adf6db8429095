/*
 * Lets the player drop through a platform tagged OneWayPlatform. The script remembers the platform
 * it is touching, and pressing S or Down turns off collision between the player's collider and
 * that platform's collider for half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OneWay_Platform : MonoBehaviour
{
    private GameObject currentOneWayPlatform;
    [SerializeField] private BoxCollider2D playerCollider;

    private void Update()
    {
        if (Input.GetKeyDown (KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (currentOneWayPlatform != null)
            {
                // A press while on no platform does nothing, since the field is null.
                StartCoroutine(DisableCollision());
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.CompareTag("OneWayPlatform"))
        {
            currentOneWayPlatform = other.gameObject;
        }
    }

    private void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("OneWayPlatform"))
        {
            currentOneWayPlatform = null;
        }
    }

    private IEnumerator DisableCollision()
    {
        // Saved before the wait, because OnCollisionExit2D sets currentOneWayPlatform to null as
        // soon as the player falls away.
        BoxCollider2D platformCollider = currentOneWayPlatform.GetComponent<BoxCollider2D>();
        Physics2D.IgnoreCollision(playerCollider, platformCollider);
        yield return new WaitForSeconds(0.5f);
        // Collision comes back after 0.5 s, by which time the player is expected to be below the
        // platform.
        Physics2D.IgnoreCollision(playerCollider, platformCollider, false);
    }
}
