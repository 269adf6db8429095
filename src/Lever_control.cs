/*
 * Destroys the assigned wall object when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class Lever_control : MonoBehaviour
{
    [SerializeField] private GameObject wall;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Destroy(wall);
        }
    }
}
