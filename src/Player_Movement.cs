/*
 * Drives the player every frame. It sets horizontal speed and facing from the axis, allows up to
 * two jumps between ground contacts, runs a frame-counted fireball cooldown, checks for ground and
 * sets the fall animation. Collisions and triggers handle respawning, checkpoints, lost lives on
 * character's Live, and loading the next scene at the end. respawn_point is static and is shared
 * with Live.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Rigidbody2D))]
public class Player_Movement : MonoBehaviour
{
    public Rigidbody2D _player;
    public Animator anim;
    private float _movement;
    [SerializeField] private float _jumpf;
    [SerializeField] private float _playerspeed;
    /// <summary>
    /// Static, so Live can move the player here after a death.
    /// </summary>
    public static Vector3 respawn_point;
    [SerializeField] private GameObject character;
    [SerializeField] private GameObject spike;
    [SerializeField] private Transform groundCheckCollider;
    [SerializeField] private LayerMask groundLayer;
    private const float GroundCheckRadius = 0.2f;
    public bool isGrounded;
    public GameObject q;
    /// <summary>
    /// Counted in frames, not seconds, because Q_Skill subtracts 1 per Update.
    /// </summary>
    public float q_cd;
    private float q_cd_full;
    private Health health;
    private float first_x;
    /// <summary>
    /// Only a collision with Ground or OneWayPlatform refills this to 2; isGrounded never does.
    /// </summary>
    private int jump_left = 2;
    private bool jump;
    [SerializeField] private GameObject bullet; 
    public Transform player;
    public bool isFlipped = false;

    void Awake()
    {
        _player = GetComponent<Rigidbody2D>();
        respawn_point = transform.position;
        // The Inspector value of q_cd becomes the full cooldown before any counting down.
        q_cd_full = q_cd;
    }
    void Start()
    {
        // The starting x scale is kept, so facing left is simply its negative, whatever the
        // current flip.
        first_x = transform.localScale.x;
    }

    // Update is called once per frame
    void Update()
    {
        PlayerMove();
        Jump();
        Q_Skill();
        GroundCheck();
        Jump_Fall();
    }

    void PlayerMove()
    {
        // GetAxis is smoothed, so the speed ramps toward _playerspeed as the input builds.
        _movement = Input.GetAxis("Horizontal");
        if (_movement > 0.0f)
        {
            _player.velocity = new Vector2(_movement * _playerspeed , _player.velocity.y);
            anim.SetInteger("PlayerAnim", 0);
            transform.localScale = new Vector3(first_x, transform.localScale.y, transform.localScale.z);
        }
        else if (_movement < 0.0f)
        {
            _player.velocity = new Vector2(_movement * _playerspeed, _player.velocity.y);
            anim.SetInteger("PlayerAnim", 0);
            transform.localScale = new Vector3((-1) * first_x, transform.localScale.y, transform.localScale.z);
        }
        else
        {
            // With no input, horizontal motion stops at once, while vertical speed from gravity or
            // a jump stays.
            _player.velocity = new Vector2(0f, _player.velocity.y);
            anim.SetInteger("PlayerAnim", 2);
        }
    }

    void Jump()
    {
        if (Input.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.W))
        {
            if (jump_left > 0)
            {
                jump_left -= 1;
                // This sets vertical speed rather than adding to it, so a second jump in mid-fall
                // rises as fast as the first.
                _player.velocity = new Vector2(_player.velocity.x, _jumpf);
                StartCoroutine(Jump_Animation());
            }                
        }
    }

    void GroundCheck()
    {
        isGrounded = false;
        // The player counts as grounded if any groundLayer collider lies within 0.2 units of
        // groundCheckCollider.
        Collider2D[] colliders = Physics2D.OverlapCircleAll(groundCheckCollider.position, GroundCheckRadius, groundLayer);
        if(colliders.Length > 0)
        {
            isGrounded = true;
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Ground") || other.gameObject.CompareTag("OneWayPlatform"))
        {
            jump_left = 2;
        }
        if (other.gameObject.CompareTag("DeadlyObject"))
        {
            // A deadly object sends the player back without changing lives.
            transform.position = respawn_point;
        }
        if (other.gameObject.CompareTag("HurtObject")) 
        {
            Destroy(other.gameObject);
            character.GetComponent<Live>().lives -= 1;                         
        }
        if(other.gameObject.CompareTag("end"))
        {
            // Reaching an end-tagged object loads the next scene in build order.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Checkpoint"))
        {
            respawn_point = transform.position;
            other.GetComponent<Animator>().SetBool("open", true);
            // A checkpoint saves the current position, opens its animation and restores all three
            // lives.
            character.GetComponent<Live>().lives = 3;
        }
        if (other.gameObject.CompareTag("HurtObject"))
        {
            Destroy(other.gameObject);
            character.GetComponent<Live>().lives -= 1;
            // A hurt trigger also clears Boss.laser_created, so the boss can fire another laser.
            Boss.laser_created = false;
        }
    }
    void Q_Skill()
    {
        if (Input.GetKeyDown(KeyCode.Q) && q_cd <= 0)
        {
            anim.SetTrigger("Fireball");
            bullet.GetComponent<Bullet_Movement>().player_x = transform.localScale.x;
            Instantiate(q, transform.position, transform.rotation);
            q_cd = q_cd_full;
        }

        // In the casting frame the count already drops to q_cd_full - 1; with 60 it reaches 0
        // after 59 more frames, so the next cast is possible 60 frames later.
        if (q_cd != 0)
        {
            q_cd -= 1;
        }
        else
        {
            return;
        }
    }

    void Jump_Fall()
    {
        Fall_Animation();
    }

    IEnumerator Jump_Animation()
    {      
        anim.SetBool("jump", true);
        // jump keeps the fall animation off for the first 0.2 seconds of a jump.
        jump = true;
        yield return new WaitForSeconds(0.2f);
        anim.SetBool("jump", false);
        jump = false;
    }

    void Fall_Animation()
    {
        // While airborne inside that window, neither branch runs, and fall keeps its previous
        // value.
        if(!jump && !isGrounded)
        {
            anim.SetBool("fall", true);
        }
        else if(isGrounded)
        {
            anim.SetBool("fall", false);
        }
    }
}
