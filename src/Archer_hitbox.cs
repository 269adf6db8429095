/*
 * When a Player-tagged collider enters this trigger, sets the Attack bool on the Animator of the
 * assigned archer object.
 */
using UnityEngine;
public class Archer_hitbox : MonoBehaviour
{
    public GameObject archer;
    public Animator anim;
    void Awake()
    {
        // archer must be assigned before Awake, or this line throws.
        anim = archer.GetComponent<Animator> ();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            anim.SetBool("Attack", true); 
        }
    }
}
