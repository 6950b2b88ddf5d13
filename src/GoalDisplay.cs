/*
 * Destroys its own game object two seconds after it starts, so each spawned copy clears itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoalDisplay : MonoBehaviour {

	void Start () {
        StartCoroutine(OnPlayGame());
	}
    IEnumerator OnPlayGame() {
        yield return new WaitForSeconds(2f);
        Destroy(this.gameObject);
    }
}
