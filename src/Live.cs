/*
 * Each frame, shows the one life image that matches lives: index 3 for three lives down to index 0
 * for none. When lives reach 0 or less, it plays the Die animation for 1.5 seconds. It then moves
 * this object to Player_Movement.respawn_point and resets the lives on character's Live to 3.
 * Player_Movement lowers lives on hits and resets them at checkpoints.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Live : MonoBehaviour
{

    [SerializeField] public int lives = 3;
    /// <summary>
    /// All four entries must be set; when lives is above 3, no branch runs and the images keep
    /// their last state.
    /// </summary>
    [SerializeField] private GameObject[] lives_image = new GameObject[4];
    [SerializeField] private GameObject character;
    private Animator animator;
    private bool canDie = true;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if(lives == 3)
        {
            lives_image[0].SetActive(false);
            lives_image[1].SetActive(false);
            lives_image[2].SetActive(false);
            lives_image[3].SetActive(true);
        }
        else if(lives == 2)
        {
            lives_image[0].SetActive(false);
            lives_image[1].SetActive(false);
            lives_image[2].SetActive(true);
            lives_image[3].SetActive(false);
        }
        else if (lives == 1)
        {
            lives_image[0].SetActive(false);
            lives_image[1].SetActive(true);
            lives_image[2].SetActive(false);
            lives_image[3].SetActive(false);
        }
        else if(lives <= 0)
        {
            lives_image[0].SetActive(true);
            lives_image[1].SetActive(false);
            lives_image[2].SetActive(false);
            lives_image[3].SetActive(false);
            // canDie is a guard so only one death coroutine runs during the 1.5 second animation.
            if (canDie)
            {
                StartCoroutine(Die());
            }
        }
    }

    IEnumerator Die()
    {
        canDie = false;
        animator.SetBool("Die", true);
        yield return new WaitForSeconds(1.5f);
        animator.SetBool("Die", false);
        // respawn_point is the static position that Player_Movement records in Awake and at each
        // checkpoint.
        transform.position = Player_Movement.respawn_point;
        // Once lives is 3 again, Update leaves the lives <= 0 branch; this works when character
        // carries this same Live.
        character.GetComponent<Live>().lives = 3;
        canDie = true;
    }
}
