using UnityEngine;


public class Enemy : MonoBehaviour
{
    [SerializeField] private Animator animator;
    [SerializeField] private Transform tr;

    /// <summary>
    /// Each hit deals 10, so three hits bring it to 0.
    /// </summary>
    public int health = 30;

    void Start()
    {
        tr = GetComponent<Transform>(); 
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Die();
    }

    public void Take_Damage()
    {
        health -= 10;
    }

    /// <summary>
    /// The dead parameter keeps this block from running again, even when a hit lands before Dead_1
    /// disables the collider, so the sink and trigger happen only once.
    /// </summary>
    private void Die()
    {
        if (health <= 0 && !animator.GetBool("dead"))
        {
            health = 1;
            animator.SetBool("dead", true);
            // Lowers the sprite by 0.18 so the death pose sits on the ground.
            tr.localPosition = new Vector3(tr.localPosition.x, tr.localPosition.y -0.18f, tr.localPosition.z);
        }
    }

    /// <summary>
    /// Dead_1 and Dead_2 are called by name from animation events on the death clip.
    /// </summary>
    private void Dead_1()
    {
        GetComponent<BoxCollider2D>().enabled = false;
    }

    private void Dead_2()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// The hit can come from either a fireball here or melee through Take_Damage.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("q"))
        {
            health -= 10;
            Destroy(other.gameObject);
        }
    }
}
