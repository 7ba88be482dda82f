/*
 * Fills the character screen from saved preferences when it starts. The stored character index
 * picks the animator controller, the name, and the widths of the energy and flight bars. The same
 * index also picks the profile sprite. Two saved floats set the balloon bars, and the saved level
 * is shown as text. Each bar is sized by setting its RectTransform anchorMax.x, so the stored
 * numbers act as fractions of the parent's width.
 */
using UnityEngine;
using UnityEngine.UI;

public class KarakterController : MonoBehaviour
{
    public Text Seviye;
    public GameObject Karakter;
    public Image Profil;
    public RuntimeAnimatorController[] KarakterAnimasyon;
    public Sprite[] ProfilSprite;

    public Text KarakterIsimText;
    public string[] KarakterIsimleri;

    public Image KarakterEnerji;
    public float[] KarakterEnerjileri;

    public Image KarakterUcus;
    public float[] KarakterUcuslari;


    public Image BalonTup;
    public Image BalonHasar;


    void Start()
    {
        SetKarakter();
        SetBalonRenk();
        SetBalonAyar();
        SeviyeYukle();
    }

    public void SeviyeYukle()
    {

        // GetInt returns 0 for a missing key, so a new player sees "0".
        Seviye.text = PlayerPrefs.GetInt("Seviye").ToString();

    }

    void SetKarakter()
    {

        int KarakterIndex = 0;

        if (PlayerPrefs.HasKey("KarakterIndex"))
        {
            KarakterIndex = PlayerPrefs.GetInt("KarakterIndex");
        }

        // Indexes above 5 fall back to 0, so each of the character arrays needs six entries.
        if (KarakterIndex > 5)
        {
            KarakterIndex = 0;
        }


        Animator anim = Karakter.GetComponent<Animator>();
        anim.runtimeAnimatorController = KarakterAnimasyon[KarakterIndex];

        KarakterIsimText.text = KarakterIsimleri[KarakterIndex];

        // Example: an energy value of 0.6 stretches the bar to 60% of its parent's width and keeps
        // its current anchorMax.y.
        KarakterEnerji.rectTransform.anchorMax = new Vector2(KarakterEnerjileri[KarakterIndex], KarakterEnerji.rectTransform.anchorMax.y);
        KarakterUcus.rectTransform.anchorMax = new Vector2(KarakterUcuslari[KarakterIndex], KarakterUcus.rectTransform.anchorMax.y);

    }

    public void SetBalonRenk()
    {

        int KarakterIndex = 0;

        // Reads the character key rather than a balloon key, so the profile picture follows the
        // selected character.
        if (PlayerPrefs.HasKey("KarakterIndex"))
        {
            KarakterIndex = PlayerPrefs.GetInt("KarakterIndex");
        }

        if (KarakterIndex > 5)
        {
            KarakterIndex = 0;
        }


        Profil.sprite = ProfilSprite[KarakterIndex];
    }


    public void SetBalonAyar()
    {

        // Missing keys read as 0, which gives the bar zero width.
        float TupAyar = PlayerPrefs.GetFloat("BalonTup");

        float HasarAyar = PlayerPrefs.GetFloat("BalonHasar");


        BalonTup.rectTransform.anchorMax = new Vector2(TupAyar, BalonTup.rectTransform.anchorMax.y);
        BalonHasar.rectTransform.anchorMax = new Vector2(HasarAyar, BalonHasar.rectTransform.anchorMax.y);

    }
}
