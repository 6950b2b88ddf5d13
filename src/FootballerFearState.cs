/*
 * Event payload saying whether the footballer is idle or afraid; the state is set at construction.
 */
using UnityEngine;

public class FootballerFearState : IEventParameterBase
{
    public enum GAME_STATE
    {
        IDLE,
        FEAR
    }

    public GAME_STATE CurrentState;

    public FootballerFearState(GAME_STATE state)
    {
        CurrentState = state;
    }
}
