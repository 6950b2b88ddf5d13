/*
 * Intro logo animation. Two text pieces and an icon slide toward their markers. Once the icon
 * reaches its marker exactly, which MoveTowards allows, all three are hidden and the full game
 * logo appears. Update starts new coroutines every frame, and each one moves its target a single
 * step after its delay. Text 1 therefore trails the frames by 0.2 s, and text 2 and the icon trail
 * them by 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartUiAnimation : MonoBehaviour
{
    public float SpeedMove;
    public GameObject TextLogo1;
    public GameObject TextLogo2;
    public GameObject IconLogo;
    public GameObject LogoGame;
    public Transform LocalTextMove1;
    public Transform LocalTextMove2;
    public Transform LocalIconMove;
    
    private void Start()
    {
        TextLogo1.SetActive(true);
        TextLogo2.SetActive(true);
        IconLogo.SetActive(true);
        LogoGame.SetActive(false);
    }

    private void Update()
    {
        StartCoroutine(MoveTextLogo1());
        StartCoroutine(MoveTextLogo2());
        if(IconLogo.transform.position == LocalIconMove.position)
        {
            TextLogo1.SetActive(false);
            TextLogo2.SetActive(false);
            IconLogo.SetActive(false);

            LogoGame.SetActive(true);
        }
    }
    IEnumerator MoveTextLogo1()
    {
        yield return new WaitForSeconds(0.2f);
        TextLogo1.transform.position = Vector3.MoveTowards(TextLogo1.transform.position, LocalTextMove1.position, SpeedMove * Time.deltaTime);
    }

    IEnumerator MoveTextLogo2()
    {
        yield return new WaitForSeconds(0.5f);
        TextLogo2.transform.position = Vector3.MoveTowards(TextLogo2.transform.position, LocalTextMove2.position, SpeedMove * Time.deltaTime);
        IconLogo.transform.position = Vector3.MoveTowards(IconLogo.transform.position, LocalIconMove.position, SpeedMove * Time.deltaTime);
    }
}
