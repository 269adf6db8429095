/*
 * Shows the assigned platform for two seconds, then hides it for two, and repeats as long as this
 * object stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Platform_disappear : MonoBehaviour
{
    [SerializeField] private GameObject platform;
    private bool cycling;

    void FixedUpdate()
    {
        // Starts the next cycle only once the last one has ended.
        if (!cycling)
            StartCoroutine(Disappear());
    }

    IEnumerator Disappear()
    {
        cycling = true;
        // One full cycle takes four seconds.
        platform.SetActive(true);
        yield return new WaitForSeconds(2);
        platform.SetActive(false);
        yield return new WaitForSeconds(2);
        cycling = false;
    }
}
