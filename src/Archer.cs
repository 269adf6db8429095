/*
 * Spawns a copy of the arrow object at this archer's position and rotation whenever Attack runs.
 */
using UnityEngine;

public class Archer : MonoBehaviour
{
    public Animator anim;
    [SerializeField]
    private GameObject arrow;

    void Awake()
    {
        // Awake fills anim from this object's own Animator, replacing any Inspector value.
        anim = GetComponent<Animator>();
    }

    private void Update()
    {
        
    }
    private void Attack()
    {
        Instantiate (arrow, transform.position, transform.rotation);
    }
}
