/*
 * Customizes the balloon and controls UI animators and pausing. Start restores the saved color,
 * label, basket and balloon shape. Each Kaydet method stores a choice in PlayerPrefs, and all but
 * BalonRenkKaydet apply it at once. The Set methods ignore their argument whenever a saved key
 * exists. The balloon sprite depends on both "Balon" and "BalonRenk", since the value "renkli"
 * switches to the RenkliBalonlar array, so both SetBalonRenk and SetBalon choose the sprite.
 */
using UnityEngine;

public class UiManager : MonoBehaviour
{
    public GameObject Balon;
    public GameObject Etiket;
    public GameObject Sepet;
    public Sprite[] BalonSprite; // İçerisine prefabların verilmesi için
    public Sprite[] EtiketSprite;
    public Sprite[] SepetSprite;
    public Sprite[] RenkliBalonlar;
    // Start is called before the first frame update
    void Start()
    {
        SetBalonRenk("");
        SetEtiket(0);
        SetSepet(0);
        SetBalon();
    }

    public void DisabledAnimator(Animator anim)
    {
        anim.SetBool("IsDisabled", false);
    }
    public void EnabledAnimator(Animator anim)
    {
        anim.SetBool("IsDisabled", true);
    }


    /// <summary>
    /// Flips the same "IsDisabled" bool that EnabledAnimator and DisabledAnimator set directly.
    /// </summary>
    public void ToggleAnimator(Animator anim)
    {
        if (anim.GetBool("IsDisabled"))
        {
            anim.SetBool("IsDisabled", false);
        }
        else
        {
            anim.SetBool("IsDisabled", true);
        }
    }

    /// <summary>
    /// Only saves the value; the balloon is recolored when SetBalonRenk runs, such as in Start.
    /// </summary>
    public void BalonRenkKaydet(string renk)
    {
        PlayerPrefs.SetString("BalonRenk", renk); //Balonun seçtiğimiz renksel değerini kaydediyor
    }
    public void SetBalonRenk(string renk)
    {
        SpriteRenderer spriteRenderer = Balon.GetComponent<SpriteRenderer>(); // spriteRenderer ile bir atama yaparak metot içinde kullandık parantez içerisindeki direk Balon anlamına geliyor

        // An empty argument means load: use the saved color, or the default hex string when none
        // is stored.
        if (renk == "")
        {
            if (PlayerPrefs.HasKey("BalonRenk"))
            {
                renk = PlayerPrefs.GetString("BalonRenk");
            }
            else
            {
                renk = "03A9F4";
            }

        }

        int BalonIndex = 0; //başlangıç balonu olacak basit anlamda 

        // Unlike SetBalon, this index is not limited to 0 to 2, so the sprite arrays must cover
        // every stored value.
        if (PlayerPrefs.HasKey("Balon"))
        {

            BalonIndex = PlayerPrefs.GetInt("Balon");
        }

        // "renkli" selects the multi-colored sprite and a white tint, which leaves the sprite's
        // own colors unchanged.
        if (renk == "renkli")
        {
            renk = "FFFFFF";
            spriteRenderer.sprite = RenkliBalonlar[BalonIndex];
        }
        else
        {
            spriteRenderer.sprite = BalonSprite[BalonIndex]; //sprite renderer için
        }


        // Reads the string as RRGGBB pairs of hex digits with full alpha. For example, "FF8000"
        // gives 255, 128, 0. It needs at least six hex characters for Substring and byte.Parse.
        spriteRenderer.color = new Color32(byte.Parse(renk.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
            byte.Parse(renk.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
            byte.Parse(renk.Substring(4, 2), System.Globalization.NumberStyles.HexNumber), 255);

    }


    /// <summary>
    /// Saves first, so SetEtiket then reads the new value back from the key.
    /// </summary>
    public void EtiketKaydet(int sayac)
    {
        PlayerPrefs.SetInt("Etiket", sayac);
        SetEtiket(sayac);
    }

    /// <summary>
    /// The argument is used only when no "Etiket" key exists. Values above 5 fall back to 0, so
    /// EtiketSprite needs six entries.
    /// </summary>
    public void SetEtiket(int sayac = 0)
    {

        if (PlayerPrefs.HasKey("Etiket"))
        {
            sayac = PlayerPrefs.GetInt("Etiket");

        }

        if (sayac > 5)
        {
            sayac = 0;
        }



        SpriteRenderer spriteRenderer = Etiket.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = EtiketSprite[sayac];


    }

    public void SepetKaydet(int sayac)
    {
        PlayerPrefs.SetInt("Sepet", sayac);
        SetSepet(sayac);
    }

    /// <summary>
    /// Follows the same rule as SetEtiket, using the "Sepet" key and SepetSprite.
    /// </summary>
    public void SetSepet(int sayac = 0)
    {
        if (PlayerPrefs.HasKey("Sepet"))
        {
            sayac = PlayerPrefs.GetInt("Sepet");

        }

        if (sayac > 5)
        {
            sayac = 0;
        }


        SpriteRenderer spriteRenderer = Sepet.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = SepetSprite[sayac];


    }

    public void BalonKaydet(int sayac)
    {
        PlayerPrefs.SetInt("Balon", sayac);
        SetBalon(sayac);


    }



    public void SetBalon(int sayac = 0)
    {
        if (PlayerPrefs.HasKey("Balon"))
        {
            sayac = PlayerPrefs.GetInt("Balon");
        }

        // Shapes above 2 fall back to 0; for example, a stored 4 shows shape 0.
        if (sayac > 2)
        {
            sayac = 0;
        }

        SpriteRenderer spriteRenderer = Balon.GetComponent<SpriteRenderer>();



        // A missing "BalonRenk" key gives an empty string here, which takes the plain sprite
        // branch.
        if (PlayerPrefs.GetString("BalonRenk") == "renkli")
        {
            spriteRenderer.sprite = RenkliBalonlar[sayac]; // çünkü düğmeleri 3 tane oluşturmuştuk ve kayıt metotlarına index değeri göndererek 
        }
        else
        {
            spriteRenderer.sprite = BalonSprite[sayac]; // çünkü düğmeleri 3 tane oluşturmuştuk ve kayıt metotlarına index değeri göndererek 
            //bu ekleri sprite rendere yapıştırdık sadece


        }
    }

    /// <summary>
    /// With timeScale at 0, motion scaled by deltaTime stops, such as arrow flight and the cube
    /// spin. OyunaDevamEt restores normal speed.
    /// </summary>
    public void OyunuDurdur()
    {
        Time.timeScale = 0;
    }

    public void OyunaDevamEt()
    {
        Time.timeScale = 1;
    }

}
