/*
 * Ready screen that waits 2 s and, while the "Newbie" preference is 1, spawns the tutorial at the
 * background insert point. It then destroys itself. Nothing here clears that flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReadyPage : MonoBehaviour
{
    public GameObject Tutorial;
    void Start()
    {
        StartCoroutine(OnPlayGame());
    }

    IEnumerator OnPlayGame()
    {
        yield return new WaitForSeconds(2f);
        if(PlayerPrefs.GetInt("Newbie") == 1)
        {
            Instantiate(Tutorial, LevelManagerment.Instance.LocalInsertBackground.transform.position, LevelManagerment.Instance.LocalInsertBackground.transform.rotation);
        }
      
        Destroy(gameObject);
    }

}
