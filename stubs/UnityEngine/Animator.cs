// A stand-in for the Unity engine, not Unity's code: the Animator records its parameters; there is
// no controller, so the host calls the states' behaviours.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal Dictionary<string, int> parameters = new Dictionary<string, int>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value ? 1 : 0;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = 1;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name) => GetInteger(name) != 0;

        public int GetInteger(string name) => parameters.TryGetValue(name, out int value) ? value : 0;
    }

    public struct AnimatorStateInfo
    {
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class SpriteRenderer : Behaviour
    {
    }
}
