/*
 * Moves and reshapes the laser's BoxCollider2D between a short default box and a long one, and
 * shows or hides its sprite and collider together. Awake applies the default shape. Dead destroys
 * this object and clears Boss.laser_created, so Boss.Attack_2 can spawn another laser.
 */
using UnityEngine;

public class Collider_Change : MonoBehaviour
{
    [SerializeField] private GameObject laser;
    private void Awake()
    {
        // Same values as setDefaultCollider, so the laser starts out short.
        laser.transform.position = new Vector3(12.4f, 45.6f, 0f);
        laser.GetComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.08f);
        laser.GetComponent<BoxCollider2D>().offset = new Vector2(0,0);
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void setDefaultCollider()
    {
        laser.transform.position = new Vector3(12.4f, 45.6f, 0f);
        laser.GetComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.08f);
        laser.GetComponent<BoxCollider2D>().offset = new Vector2(0, 0);
    }

    private void setLongCollider()
    {
        // The long shape also moves the object left to x 7.88 while the box widens to about 2.5
        // units.
        laser.transform.position = new Vector3(7.88f, 45.6f, 0f);
        laser.GetComponent<BoxCollider2D>().size = new Vector2(2.501938f, 0.121707f);
        laser.GetComponent<BoxCollider2D>().offset = new Vector2(0.07882822f, -0.004812717f);
    }

    private void Disable()
    {
        laser.GetComponent<SpriteRenderer>().enabled = false;
        laser.GetComponent<BoxCollider2D>().enabled = false;
    }
    private void Enable()
    {
        laser.GetComponent<SpriteRenderer>().enabled = true;
        laser.GetComponent<BoxCollider2D>().enabled = true;
    }

    private void Dead()
    {
        Destroy(gameObject);
        // Still runs after Destroy, because Unity removes the object only at the end of the frame.
        Boss.laser_created = false;
    }
}
