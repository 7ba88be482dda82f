/*
 * Writes the starting save values on first launch and then opens Screen_0. The IlkAyar marker key
 * makes this happen once. Later launches keep the saved progress and stay on the current scene.
 */
using UnityEngine;

public class IlkAyarlar : MonoBehaviour {

    
	// Use this for initialization
	void Start () {
        // Only whether the key exists matters, not its stored value.
        if(!PlayerPrefs.HasKey("IlkAyar"))
        {
            IlkAyarlarKaydet();
        }
	}
	
	public void IlkAyarlarKaydet()
    {
        PlayerPrefs.SetInt("Altin", 500);
        PlayerPrefs.SetInt("Elmas", 100);
        PlayerPrefs.SetFloat("BalonTup", 0.5f);
        PlayerPrefs.SetFloat("BalonHasar", 0.5f);
        PlayerPrefs.SetString("BalonRenk", "03A9F4");
        PlayerPrefs.SetInt("Etiket", 5);
        PlayerPrefs.SetInt("Sepet",0);
        PlayerPrefs.SetInt("Balon", 0);
        PlayerPrefs.SetInt("KarakterIndex", 0);
        PlayerPrefs.SetInt("Seviye", 1);
        PlayerPrefs.SetInt("K1Alindi",0 );
        PlayerPrefs.SetInt("K2Alindi",0 );
        PlayerPrefs.SetInt("K3Alindi",0 );
        PlayerPrefs.SetInt("K4Alindi",0 );
        PlayerPrefs.SetInt("K5Alindi",0 );
        PlayerPrefs.SetInt("Ses", 1);
        PlayerPrefs.SetInt("Muzik", 1);
        PlayerPrefs.SetString("IlkAyar","Yuklendi");
        // Screen_0 is loaded only after the defaults are written.
        Application.LoadLevel("Screen_0");
        
    }
}
