/*
 * Steps an animation through three stages by setting the bools 2, 3 and 4 three seconds apart,
 * then moves the object to a fixed position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class End : MonoBehaviour
{
    [SerializeField] private Animator animator; 
    [SerializeField] private Transform place;

    void Start()
    {
        animator = GetComponent<Animator>();
        place = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // A new Wait starts each frame, and each sets the same bools 3, 6 and 9 seconds after it
        // began.
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3);
        animator.SetBool("2", true);
        yield return new WaitForSeconds(3);
        animator.SetBool("3", true);
        yield return new WaitForSeconds(3);
        animator.SetBool("4", true);
        place.position = new Vector3(-1.56f, -0.32f, 0f);
    }
}
