/*
 * Lets the object climb: inside a Ladder trigger, any vertical input switches on climbing.
 * FixedUpdate then turns gravity off and drives vertical speed from the input. Leaving the trigger
 * ends climbing, and gravity returns to the shared normal_gravity value.
 */
using UnityEngine;

public class Ladder : MonoBehaviour
{
    private float speed = 8f;
    private float vertical;
    private bool isLadder;
    private bool isClimbing;
    [SerializeField] private Rigidbody2D rb;
    public static float normal_gravity;
    void Start()
    {
        // Start resets the shared gravity to 3.5, so a value from boss_gate lasts only until a
        // Ladder starts again.
        normal_gravity = 3.5f;
    }

    void Update()
    {
        vertical = Input.GetAxisRaw("Vertical");

        if (isLadder && Mathf.Abs(vertical) > 0f)
        {
            isClimbing = true;
        }
    }

    private void FixedUpdate()
    {
        if(isClimbing)
        {
            rb.gravityScale = 0f;
            // The raw axis is -1, 0 or 1, so the speed is 8 down, still or 8 up; letting go holds
            // the object in place while isClimbing stays true.
            rb.velocity = new Vector2(rb.velocity.x, vertical * speed);
        }
        else
        {
            rb.gravityScale = normal_gravity; 
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Ladder"))
        {
            isLadder = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Ladder"))
        {
            isLadder = false;
            isClimbing = false;
        }
    }
}
