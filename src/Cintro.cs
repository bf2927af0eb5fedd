/*
 * Plays a timed intro. A coroutine shows bullet-hole objects one by one with gunshot sounds and
 * hides a covering box. It then sets go and starts blinking the fifth object. Update only loads
 * the "Game" scene on Space once go is true, so input is ignored until the reveal finishes, about
 * 1.2 seconds in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Cintro : MonoBehaviour
{


    //총알자국 5개
    public GameObject[] bulletHole1;
    //소박스로 가려진 검은 옷
    public GameObject blackBox;


    public bool go = false;
    void Start()
    {
        StartCoroutine("ViewBulletHole");
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space) && go)
        {
            SceneManager.LoadScene("Game");
        }
    }

    IEnumerator ViewBulletHole()
    {
        yield return new WaitForSeconds(0.5f);
        bulletHole1[0].SetActive(true);
        SoundManager.instance.PlaySound1();
        yield return new WaitForSeconds(0.2f);
        bulletHole1[1].SetActive(true);
        SoundManager.instance.PlaySound2();
        yield return new WaitForSeconds(0.3f);
        bulletHole1[2].SetActive(true);
        yield return new WaitForSeconds(0.2f);
        blackBox.SetActive(false);      
        bulletHole1[3].SetActive(true);
        StartCoroutine("ShowReady");
        go = true;
    }

  

    IEnumerator ShowReady()
    {
        // Never ends on its own; each on/off cycle takes one second.
        while (true)
        {
            bulletHole1[4].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            bulletHole1[4].SetActive(false);
            yield return new WaitForSeconds(0.5f);
        }
    }
}
