/*
 * Tracks the boss's health, which drops by 10 for each q-tagged object it touches while awake. At
 * 40 or less it plays a one-time Health animation, during which hits are ignored for a second. At
 * 0 or less it plays Die, then after two seconds hides every object in objects, shows end and
 * destroys itself. The static flags are shared: boss_gate reads dead, and Collider_Change and
 * Player_Movement clear laser_created.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Boss : MonoBehaviour
{
    [SerializeField] private Animator animator;
    [SerializeField] private GameObject[] objects = new GameObject[5];
    [SerializeField] private GameObject hand;
    [SerializeField] private GameObject laser;
    /// <summary>
    /// Keeps the Health animation to once per boss, even when health stays at or below 40.
    /// </summary>
    private bool did_health_reg = false;
    /// <summary>
    /// awake starts false, so no hit counts until Attack sets it.
    /// </summary>
    private bool awake;
    private bool dying;
    [SerializeField] private GameObject end;
    public float health = 100f;
    public static bool dead;
    public static bool laser_created;
    void Start()
    {
        animator = GetComponent<Animator>();
        end.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // These start again every frame; each one only does work once its health condition holds,
        // and only the first time it does.
        StartCoroutine(Regenerating());
        StartCoroutine(Die());
    }

    private void Attack()
    {
        animator.SetTrigger("Attack");
        awake = true;
    }

    /// <summary>
    /// Adds 10 until health reaches at least 100: from 40 it steps 50, 60 ... 100 and stops, while
    /// from 35 it ends at 105.
    /// </summary>
    private void HealthReg()
    {
        while (health < 100)
        {
            health += 10;
        }
    }

    private IEnumerator Regenerating()
    {
        if(!did_health_reg && health <= 40)
        {
            did_health_reg = true;
            animator.SetTrigger("Health");
            awake = false;
            // awake is false for this second, so OnTriggerEnter2D ignores any hit that lands in
            // it.
            yield return new WaitForSeconds(1f);
            awake = true;
        }
    }

    private void Attack_1()
    {
        Instantiate(hand, new Vector3(10.58f, 44.14f, 0), new Quaternion(-1, 0, 0, 0));
    }
    private void Attack_2()
    {
        if (!laser_created)
        {
            // The static flag keeps this to one laser until Collider_Change.Dead or a player
            // HurtObject trigger clears it.
            Instantiate (laser, new Vector3(12.4f, 45.6f, 0), new Quaternion(0, 0, 180, -50));
            laser_created = true;
        }
    }
    /// <summary>
    /// Update starts this every frame; dying lets only the first run go through the two second wait
    /// before Destroy.
    /// </summary>
    private IEnumerator Die()
    {
        if(health <= 0 && !dying)
        {
            dying = true;
            animator.SetTrigger("Die");
            yield return new WaitForSeconds(2);
            // Every slot of objects must be filled; an empty slot throws here, before dead and end
            // are set.
            foreach (GameObject obj in objects)
            {
                obj.SetActive(false);
            }
            dead = true;
            end.SetActive(true);
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(awake)
        {
            if (other.gameObject.CompareTag("q"))
            {
                // From 100, six hits bring health to 40 and start the Health animation, and ten
                // bring it to 0.
                health -= 10;
                Destroy(other.gameObject);
            }
        }
    }

    private void Dead()
    {
        GetComponent<Transform>().localPosition = new Vector3(26.8f, 47.1f, 90.70628f);
        laser.GetComponent<SpriteRenderer>().enabled = false;
    }
}
