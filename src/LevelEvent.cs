/*
 * Event payload with a single isDestroy flag for listeners.
 */
using UnityEngine;
public class LevelEvent : IEventParameterBase {
    public bool isDestroy;

    public LevelEvent(bool isDestroy) {
        this.isDestroy = isDestroy;
    }
}
