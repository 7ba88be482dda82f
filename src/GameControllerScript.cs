/*
 * Menu button handlers. They load scenes by name, quit the application and check the balloon
 * before play. OyunaBasla loads Screen_3 only when both balloon stats are at least 0.1. Otherwise,
 * screen 0 shows a warning naming what needs fixing, and any other screen sends the player to
 * Screen_0.
 */
using UnityEngine;

public class GameControllerScript : MonoBehaviour {

    public GameObject Panel;
    public GameObject Uyari;
    public UnityEngine.UI.Text txtUyari;

    public void LoadScene(string levelName)
    {
        Application.LoadLevel(levelName);
    }
    public void OyunaBasla(int ekran =0)
    {
        string uyari = string.Empty;
        float _BalonTup = PlayerPrefs.GetFloat("BalonTup");
        float _BalonHasar = PlayerPrefs.GetFloat("BalonHasar");
        // A stat worn down to 0 or below by BalonDegerAzalt blocks play. One 0.25 upgrade is
        // enough to clear it.
        if(_BalonTup < 0.1f || _BalonHasar < 0.1f)
        {
            // Only screen 0 has the warning panel, so other callers pass a nonzero ekran and are
            // sent there instead.
            if(ekran == 0)
            {
                if(_BalonTup < 0.1f && _BalonHasar < 0.1f)
                {
                    uyari = "Balonun tüpünü doldur ve hasarını onar";
                }
                else if(_BalonTup < 0.1f)
                {
                    uyari = "Balonun tüpünü doldur";
                }
                else if(_BalonHasar < 0.1f)
                {
                    uyari = "Balonun hasarını onar";
                }
                txtUyari.text = uyari;
                Panel.gameObject.SetActive(true);
                Uyari.gameObject.SetActive(true);
            }
            else
            {
                Application.LoadLevel("Screen_0");
            }
           
        }
        else
        {
            Application.LoadLevel("Screen_3");
        }
    }
    public void Cikis()
    {
        Application.Quit();
    }
}
