/*
 * Event payload saying whether a shot scored (true) or missed.
 */
using UnityEngine;
namespace Event
{
    public class GoalEvent : IEventParameterBase
    {
        public bool isGoal;
        public GoalEvent(bool isGoal)
        {
            this.isGoal = isGoal;
        }
    }
}
