/*
 * Keeps the sound and music button icons in step with the saved "Ses" and "Muzik" flags. Start
 * sets both icons, and SetSesResim and SetMuzikResim each refresh one. They must run after the
 * flag changes, for example after SesController's toggle methods, or the icon shows the old state.
 */
using UnityEngine;
using UnityEngine.UI;


public class SesResimController : MonoBehaviour
{

    public Button SesButton;
    public Button MuzikButton;

    public Sprite SesAcik;
    public Sprite SesKapali;

    public Sprite MuzikAcik;
    public Sprite MuzikKapali;


    // Start is called before the first frame update
    void Start()
    {
        int Ses = PlayerPrefs.GetInt("Ses");

        // Only 0 shows the off icon; any other stored value, including 1, shows the on icon. A
        // missing key reads as 0, so the default is off.
        if (Ses == 0)
        {
            SesButton.image.sprite = SesKapali;
        }
        else
        {
            SesButton.image.sprite = SesAcik;
        }

        int Muzik = PlayerPrefs.GetInt("Muzik");

        if (Muzik == 0)
        {
            MuzikButton.image.sprite = MuzikKapali;
        }
        else
        {
            MuzikButton.image.sprite = MuzikAcik;
        }
    }

    public void SetSesResim()
    {

        int Ses = PlayerPrefs.GetInt("Ses");

        if (Ses == 0)
        {
            SesButton.image.sprite = SesKapali;
        }
        else
        {
            SesButton.image.sprite = SesAcik;
        }



    }

    public void SetMuzikResim()
    {

        int Muzik = PlayerPrefs.GetInt("Muzik");

        if (Muzik == 0)
        {
            MuzikButton.image.sprite = MuzikKapali;
        }
        else
        {
            MuzikButton.image.sprite = MuzikAcik;
        }

    }


}
