/*
 * Plays gunshot clips one-shot through the attached AudioSource, reached by other scripts through
 * a static instance set in Awake.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    //총쏘는 소리
    public AudioClip[] soundExplosion;
    AudioSource myAudio;
    //싱글톤
    public static SoundManager instance;


    void Awake()
    {
        // Keeps the first instance; later copies leave it unchanged.
        if (instance == null)
        {
            instance = this;
        }
    }



    void Start()
    {
        myAudio = GetComponent<AudioSource>();
    }

    public void PlaySound1()
    {
        myAudio.PlayOneShot(soundExplosion[0]);
    }

    public void PlaySound2()
    {
        myAudio.PlayOneShot(soundExplosion[1]);
    }
    public void PlaySound3()
    {
        myAudio.PlayOneShot(soundExplosion[2]);
    }
}
