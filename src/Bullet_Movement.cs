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

    }

    // Update is called once per frame
    void Update()
    {
        // The direction follows the player's current facing every frame, so a fireball already in
        // flight turns when the player turns.
        player_x = player.transform.localScale.x;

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
