/*
 * Buffers one attack click for the combo animations. A left click sets inputReceived only while
 * canReceiveInput is open and then closes it. Transition_One and Transition_Two read and reset
 * both flags through the static instance.
 */
using UnityEngine;


public class Combat_Manager : MonoBehaviour
{
    public static Combat_Manager instance;
    public bool canReceiveInput;
    public bool inputReceived;

    void Awake()
    {
        // instance refers to whichever Combat_Manager woke last.
        instance = this;
        canReceiveInput = true;
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0)) 
        {
            Attack();
        }
    }

    public void Attack()
    {
        if (canReceiveInput)
        {
            inputReceived = true;
            canReceiveInput = false;
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Flips canReceiveInput; after a click has closed it, this opens it again.
    /// </summary>
    public void InputManager()
    {
        if(!canReceiveInput)
        {
            canReceiveInput = true;
        }
        else
        {
            canReceiveInput = false;
        }
    }
}
