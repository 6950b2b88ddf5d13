/*
 * Fills a loading bar in fixed timed steps rather than from real progress. It starts at 0 and
 * reaches 0.2, 0.6, 0.8 and 1 at about 0.2, 0.7, 1.7 and 3.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PageLoad : MonoBehaviour
{
    public Image ImageLoading;

    private void Start()
    {
        ImageLoading.fillAmount = 0;
        StartCoroutine(Loading());
    }

   

    IEnumerator Loading()
    {
        yield return new WaitForSeconds(0.2f);
        ImageLoading.fillAmount = 0.2f;
        yield return new WaitForSeconds(0.5f);
        ImageLoading.fillAmount = 0.6f;
        yield return new WaitForSeconds(1f);
        ImageLoading.fillAmount = 0.8f;
        yield return new WaitForSeconds(1.5f);
        ImageLoading.fillAmount = 1f;
    }
}
