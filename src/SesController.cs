/*
 * Plays background music and button sounds according to the saved "Muzik" and "Ses" flags, where 1
 * means on. Start assigns the clips and starts the music only if its flag is 1. Each toggle method
 * flips its flag and starts or stops the matching audio source at once.
 */
using UnityEngine;

public class SesController : MonoBehaviour
{
    public AudioClip ButonSes;
    public AudioClip Muzik;
    public AudioSource audioMuzik;
    public AudioSource audioButon;


    void Start()
    {

        audioMuzik.clip = Muzik;
        audioButon.clip = ButonSes;
        
        // GetInt returns 0 for a missing key, so music stays off until it is first turned on.
        if (PlayerPrefs.GetInt("Muzik") == 1)
        {
            audioMuzik.Play();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ButonSesCal()
    {

        if (PlayerPrefs.GetInt("Ses") == 1)
        {
            audioButon.Play();
        }
    }

    public void MuzikKaydet()
    {
        int Muzik = PlayerPrefs.GetInt("Muzik");

        if (Muzik == 1)
        {
            PlayerPrefs.SetInt("Muzik", 0);
            audioMuzik.Stop();
        }
        else
        {
            PlayerPrefs.SetInt("Muzik", 1);
            audioMuzik.Play();
        }
    }

    public void SesKaydet()
    {
        int Ses = PlayerPrefs.GetInt("Ses");

        if (Ses == 1)
        {
            PlayerPrefs.SetInt("Ses", 0);
            audioButon.Stop();

        }
        else
        {
            PlayerPrefs.SetInt("Ses", 1);
            // Turning sound on plays the button clip right away, while turning it off stops any
            // clip still playing.
            audioButon.Play();
        }
    }

}
