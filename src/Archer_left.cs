/*
 * Moves the object left at a steady speed and removes it when it hits a Border-tagged collider.
 */
using UnityEngine;

public class Archer_left : MonoBehaviour
{
    private float moveSpeed = 5f;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by frame time makes the speed 5 units per second at any frame rate, with y
        // unchanged.
        transform.position = new Vector2(transform.position.x + (-1) * moveSpeed * Time.deltaTime,transform.position.y);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.CompareTag("Border"))
        {
            Destroy(gameObject);
        }
    }
}
