/*
 * Runs the character shop and picker. On start it hides the paid overlay of each character whose
 * "K1Alindi" to "K5Alindi" flag is 1, then marks the saved pick. Picking an owned character stores
 * its index directly. Each purchase method spends diamonds, sets its flag, stores a fixed index
 * and hides its overlay. Secildi turns on all five select buttons and then turns one off, so any
 * caller that changes the selection calls it afterward to refresh the buttons.
 */
using UnityEngine;

public class KarakterSecimController : MonoBehaviour
{
    public GameObject K1BtnUcretli;
    public GameObject K2BtnUcretli;
    public GameObject K3BtnUcretli;
    public GameObject K4BtnUcretli;
    public GameObject K5BtnUcretli;

    public GameObject K1Btn;
    public GameObject K2Btn;
    public GameObject K3Btn;
    public GameObject K4Btn;
    public GameObject K5Btn;

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("K5Alindi") == 1)
        {
            K5BtnUcretli.SetActive(false);
        }
        if (PlayerPrefs.GetInt("K4Alindi") == 1)
        {
            K4BtnUcretli.SetActive(false);
        }
        if (PlayerPrefs.GetInt("K3Alindi") == 1)
        {
            K3BtnUcretli.SetActive(false);
        }
        if (PlayerPrefs.GetInt("K2Alindi") == 1)
        {
            K2BtnUcretli.SetActive(false);
        }
        if (PlayerPrefs.GetInt("K1Alindi") == 1)
        {
            K1BtnUcretli.SetActive(false);
        }



        // KarakterIndex is zero-based, while Secildi takes 1 to 5, hence the +1. A missing key
        // reads as 0, which becomes 1.
        Secildi(PlayerPrefs.GetInt("KarakterIndex") + 1);

    }

    /// <summary>
    /// Checks neither diamonds nor purchase flags; it only stores the index and refreshes the
    /// buttons.
    /// </summary>
    public void KarakterSec(int index)
    {
        PlayerPrefs.SetInt("KarakterIndex", index);

        Secildi(index + 1);

    }

    /// <summary>
    /// Runs only when the balance covers the price. Example: with 120 diamonds and a price of 100,
    /// it saves 20, sets the flag and selects index 4. With too few diamonds nothing changes.
    /// </summary>
    public void Karakter5SatinAl(int elmasAdet)
    {

        int Elmaslar = PlayerPrefs.GetInt("Elmas");
        if (Elmaslar >= elmasAdet)
        {
            Elmaslar = Elmaslar - elmasAdet;

            PlayerPrefs.SetInt("Elmas", Elmaslar);

            PlayerPrefs.SetInt("K5Alindi", 1);

            PlayerPrefs.SetInt("KarakterIndex", 4);

            K5BtnUcretli.SetActive(false);

            Secildi(5);
        }

    }

    public void Karakter4SatinAl(int elmasAdet)
    {

        int Elmaslar = PlayerPrefs.GetInt("Elmas");
        if (Elmaslar >= elmasAdet)
        {
            Elmaslar = Elmaslar - elmasAdet;

            PlayerPrefs.SetInt("Elmas", Elmaslar);

            PlayerPrefs.SetInt("K4Alindi", 1);

            PlayerPrefs.SetInt("KarakterIndex", 3);

            K4BtnUcretli.SetActive(false);

            Secildi(4);
        }

    }

    public void Karakter3SatinAl(int elmasAdet)
    {

        int Elmaslar = PlayerPrefs.GetInt("Elmas");
        if (Elmaslar >= elmasAdet)
        {
            Elmaslar = Elmaslar - elmasAdet;

            PlayerPrefs.SetInt("Elmas", Elmaslar);

            PlayerPrefs.SetInt("K3Alindi", 1);

            PlayerPrefs.SetInt("KarakterIndex", 2);

            K3BtnUcretli.SetActive(false);

            Secildi(3);
        }

    }

    public void Karakter2SatinAl(int elmasAdet)
    {

        int Elmaslar = PlayerPrefs.GetInt("Elmas");
        if (Elmaslar >= elmasAdet)
        {
            Elmaslar = Elmaslar - elmasAdet;

            PlayerPrefs.SetInt("Elmas", Elmaslar);

            PlayerPrefs.SetInt("K2Alindi", 1);

            PlayerPrefs.SetInt("KarakterIndex", 1);

            K2BtnUcretli.SetActive(false);

            Secildi(2);
        }

    }

    public void Karakter1SatinAl(int elmasAdet)
    {

        int Elmaslar = PlayerPrefs.GetInt("Elmas");
        if (Elmaslar >= elmasAdet)
        {
            Elmaslar = Elmaslar - elmasAdet;

            PlayerPrefs.SetInt("Elmas", Elmaslar);

            PlayerPrefs.SetInt("K1Alindi", 1);

            PlayerPrefs.SetInt("KarakterIndex", 0);

            K1BtnUcretli.SetActive(false);

            Secildi(1);
        }

    }


    /// <summary>
    /// The default of 1 applies when no argument is given. Values outside 1 to 5 leave every select
    /// button active.
    /// </summary>
    public void Secildi(int i = 1)
    {

        K1Btn.SetActive(true);
        K2Btn.SetActive(true);
        K3Btn.SetActive(true);
        K4Btn.SetActive(true);
        K5Btn.SetActive(true);

        // Each of 1 to 5 hides the select button of its own character.
        if (i == 1)
        {
            K1Btn.SetActive(false);
        }
        else if (i == 2)
        {
            K2Btn.SetActive(false);
        }
        else if (i == 3)
        {
            K3Btn.SetActive(false);
        }
        else if (i == 4)
        {
            K4Btn.SetActive(false);
        }
        else if (i == 5)
        {
            K5Btn.SetActive(false);
        }


    }
}
