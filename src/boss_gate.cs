/*
 * The first time the Player enters this trigger, it enables the gate's collider and sprite and
 * starts the Awakening animation. On an entry after Boss.dead is set, it lowers the shared ladder
 * gravity to 0.7.
 */
using UnityEngine;

public class boss_gate : MonoBehaviour
{
    [SerializeField] private BoxCollider2D gate;
    [SerializeField] private SpriteRenderer spr;
    [SerializeField] private Animator animator;

    public int counter;

    void Start()
    {
        gate.enabled = false;
        spr.enabled = false;
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            if(counter == 0)
            {
                gate.enabled = true;
                spr.enabled = true;
                animator.SetTrigger("Awakening");
                counter = 1;
            }

            // This also runs right after the first-entry block, so gravity drops at once if the
            // boss is already dead on that first entry.
            if(counter == 1 && Boss.dead)
            {
                Ladder.normal_gravity = 0.7f;
            }
        }
    }
}
