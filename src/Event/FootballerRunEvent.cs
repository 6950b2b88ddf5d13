/*
 * Event payload telling listeners which state a runner is in; COMBACK is the only state defined.
 */
using UnityEngine;
namespace Event
{
    public class FootballerRunEvent : IEventParameterBase
    {
        public enum RUNNER_STATE
        {
            COMBACK
        }
        public RUNNER_STATE RunnerState;
        public FootballerRunEvent(RUNNER_STATE state)
        {
            RunnerState = state;
        }
    }
}
