/*
 * Event payload for the shooter's turn phase; the joystick sends READY on press and SHOOT on
 * release.
 */
using UnityEngine;
namespace Event
{
    public class PlayerStateEvent : IEventParameterBase
    {
        public enum PLAYER_STATE
        {
            READY,
            SHOOT,
            NEWTURN
        }
        public PLAYER_STATE PlayerState;

        public PlayerStateEvent(PLAYER_STATE playerState)
        {
            PlayerState = playerState;
        }
    }
}
