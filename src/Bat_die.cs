/*
 * Reacts to triggers: a Player-tagged collider turns the bat's own collider off and starts its Die
 * animation, while triggers tagged bat_left or bat_right set its flight direction and facing.
 */
using UnityEngine;

public class Bat_die : MonoBehaviour
{
    [SerializeField] private CircleCollider2D box;
    [SerializeField] private Animator anim;
    [SerializeField] private Rigidbody2D rb;
    private float speed = 3.5f;

    void Start()
    {
        box = GetComponent<CircleCollider2D>();
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            box.enabled = false;
            anim.SetBool("Die", true);
        }
        // bat_left sends it right at 3.5 units per second with positive x scale; bat_right mirrors
        // both, so the bat turns around between the two markers.
        if(other.tag == "bat_left")
        {
            transform.localScale = new Vector2(4f, 4f);
            rb.velocity = new Vector2(speed, 0);
        }
        if(other.tag == "bat_right")
        {
            transform.localScale = new Vector2(-4f, 4f);
            rb.velocity = new Vector2(-speed, 0);
        }
    }
}
