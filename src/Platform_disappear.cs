using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Platform_disappear : MonoBehaviour
{
    [SerializeField] private GameObject platform;

    void FixedUpdate()
    {
        // Starts a coroutine every physics step, so many overlapping cycles run at the same time.
        StartCoroutine(Disappear());
    }

    IEnumerator Disappear()
    {
        platform.SetActive(true);
        yield return new WaitForSeconds(2);
        platform.SetActive(false);
        yield return new WaitForSeconds(2);
    }
}
