/*
 * While x is true, Loop extends the spear's collider and sets the Spear animation bool for two
 * seconds, then restores the short collider for two. Loop then sets x again, so FixedUpdate starts
 * the next round. With x false in the Inspector, the spear never moves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spear : MonoBehaviour
{
    [SerializeField] private GameObject spear;
    [SerializeField] private bool x;
    private Animator animator;
    void Start()
    {
        
    }

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    private void FixedUpdate()
    {
        if(x)
        StartCoroutine(Loop());
    }

    private void setDefaultCollider()
    {
        spear.GetComponent<BoxCollider2D>().size = new Vector2(0.1115204f, 0.1636325f);
        spear.GetComponent<BoxCollider2D>().offset = new Vector2(0.00316149f, -0.2381838f);
        animator.SetBool("Spear", false);
    }
    private void setLongCollider()
    {
        spear.GetComponent<BoxCollider2D>().size = new Vector2(0.07363892f, 0.642725f);
        spear.GetComponent<BoxCollider2D>().offset = new Vector2(0.004275376f, 0.001362503f);
        animator.SetBool("Spear", true);
    }

    IEnumerator Loop()
    {
        // Clearing x first stops FixedUpdate from starting more loops while this one runs.
        x = false;
        setLongCollider();
        yield return new WaitForSeconds(2);
        setDefaultCollider();
        yield return new WaitForSeconds(2);
        x = true;
    }
}
