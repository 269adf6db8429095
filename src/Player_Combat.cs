/*
 * On a left click, finds every collider on enemy_Layers within attack_Range of attack_Point and
 * calls Take_Damage on each one tagged Enemy, which takes 10 health. In the editor it draws that
 * range for a selected object.
 */
using UnityEngine;


public class Player_Combat : MonoBehaviour
{
    [SerializeField] private Transform attack_Point;
    [SerializeField] private float attack_Range = 0.5f;
    [SerializeField] private LayerMask enemy_Layers;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Attack();
        }
    }

    private void Attack()
    {
        Collider2D[] hitEnemies = Physics2D.OverlapCircleAll(attack_Point.position, attack_Range, enemy_Layers);

        // Only the colliders tagged Enemy on enemy_Layers take damage, each on its own object.
        foreach(Collider2D enemy in hitEnemies)
        {
            if(enemy.tag == "Enemy")
            {
                // An Enemy-tagged collider with no Enemy component would throw here.
                enemy.GetComponent<Enemy>().Take_Damage();
            }
        }
    }
   
    private void OnDrawGizmosSelected()
    {
        // Skips drawing until attack_Point is assigned, so the editor shows no error.
        if(attack_Point == null)
        {
            return;
        }
        Gizmos.DrawWireSphere(attack_Point.position, attack_Range);
    }
}
