using UnityEngine;

public class Bullet_Movement : MonoBehaviour
{
    [SerializeField] private GameObject player; 
    public float player_x;
    private float moveSpeed = 6.5f;
    void Start()
    {
        
    }

    private void Awake()
    {
        // The facing at launch sets the direction, so turning doesn't steer a fireball in flight.
        player_x = player.transform.localScale.x;
    }

    // Update is called once per frame
    void Update()
    {
        if (player_x < 0)
        {
            // Multiplying by 1 leaves the scale as it is; only the position changes here.
            transform.localScale = new Vector3(transform.localScale.x * 1, transform.localScale.y, transform.localScale.z);
            transform.position = new Vector2(transform.position.x + (-1) * moveSpeed * Time.deltaTime, transform.position.y);
        }
         else
        {
            transform.position = new Vector2(transform.position.x + moveSpeed * Time.deltaTime, transform.position.y);
            Debug.Log("x");
        }
    }

    /// <summary>
    /// Fireballs last until they hit a Border.
    /// </summary>
    private void OnCollisionEnter2D (Collision2D other)
    {
        if (other.gameObject.CompareTag("Border"))
        {
            Destroy(gameObject);
        }
    }
}
