using UnityEngine;


public class Player_Combat : MonoBehaviour
{
    [SerializeField] private Transform attack_Point;
    [SerializeField] private float attack_Range = 0.5f;
    [SerializeField] private LayerMask enemy_Layers;
    private GameObject enemie;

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

        // Every collider on enemy_Layers takes damage; the tag check only picks which object is
        // looked up.
        foreach(Collider2D enemy in hitEnemies)
        {
            // Find is by name, so two enemies with the same name both resolve to the first match.
            if(enemy.tag == "Enemy")
                enemie = GameObject.Find(enemy.name.ToString());
            
            // enemie can still be null, or point to a previous target, when the collider isn't
            // tagged Enemy.
            enemie.GetComponent<Enemy>().Take_Damage();
        }
    }
   
    private void OnDrawGizmosSelected()
    {
        if(attack_Point == null)
        {
            return;
        }
        Gizmos.DrawWireSphere(attack_Point.position, attack_Range);
    }
}
