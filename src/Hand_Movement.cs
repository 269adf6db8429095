/*
 * Starts the hand at a fixed point, then slides it left 0.05 units each frame at a fixed height of
 * 44.42.
 */
using UnityEngine;

public class Hand_Movement : MonoBehaviour
{
    void Awake()
    {
        transform.position = new Vector2(10.58f, 44.42f);
    }
    void Start()
    {
        
    }

    void Update()
    {
        transform.position = new Vector2(transform.localPosition.x - 0.05f, 44.42f);
    }
}
