/*
 * Runs the play scene. It spawns enemies on three lanes at a fixed spacing and turns touch or
 * keyboard input into balloon movement and arrow shots. It also counts escaped balloons as lost
 * lives. Each kill reported by Dusman reveals the next gold piece of the chosen cube through the
 * static AltinAc. When every piece is revealed, the game pauses and a four-choice question asks
 * how many there were. The answer button calls DogruCevapKontrolu, which animates the cube, grades
 * the answer and saves the level and rewards. Static fields connect this class to Dusman and
 * AltinAc, so Start must copy the inspector references into them before any enemy is hit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

public class GameController : MonoBehaviour {

    public GameObject OyuncuObject;
    /// <summary>
    /// Touch anchor and current finger position for the left-half drag. The drag direction is son
    /// relative to ilk.
    /// </summary>
    Vector2 ilk;
    Vector2 son;
    public GameObject Balon;
    public GameObject BalonAnim;
    public Text IlkText;
    public Text SonText;

    //DUSMAN
    public GameObject dusmanPrefabK;
    public GameObject dusmanPrefabM;
    /// <summary>
    /// A blue M enemy is chosen when Random.Range(0, 21) returns 20, which is about 1 in 21 spawns.
    /// </summary>
    public int MaviDusmanGelmeOlasiligi = 20;
    /// <summary>
    /// The next enemy spawns once the last one passes x below 12 - 12 = 0.
    /// </summary>
    public int DusmanGelmeAraligi = 12;
    /// <summary>
    /// Formula texts indexed by sayacKup. There are 15 entries, one per fixed-level cube, and each
    /// is shown after the question is answered.
    /// </summary>
    private readonly string[] formulList = new string[] { "2 x 2 x 2", "2 x 3 x 2", "2 x 2 x 4", "3 x 3 x 3", "3 x 2 x 3", "3 x 2 x 4", "2 x 4 x 2", "4 x 2 x 2", "4 x 4 x 2", "3 x 4 x 2", "2 x 3 x 4", "3 x 4 x 5", "4 x 4 x 4", "4 x 4 x 5", "3 x 5 x 5" };
    Object dusmanPrefab;
    GameObject SonDusman;
    List<GameObject> Dusmanlar;
    /// <summary>
    /// Y positions of the three lanes that enemies spawn on.
    /// </summary>
    List<float> RasgeleKonumlar;
    Animator anim;

    //OYUNCU OK
    public GameObject oyuncuOkPrefab;
    public Text txtOkSayisi;

    public Text txtSeviye;
    public int MaxOkSayisi = 3;
    /// <summary>
    /// Arrows the player has left. KupSec recalculates this, replacing the inspector value.
    /// </summary>
    public int KalanOkSayisi = 20;
    public GameObject Kacan1;
    public GameObject Kacan2;
    public GameObject Kacan3;

    //ALTIN ELMAS
    public static int Altin = 0;
    public static int Elmas = 0;
    
    /// <summary>
    /// Escapes reported by Dusman. KacanBalonKontrol reads it every frame.
    /// </summary>
    public static int KacanBalonSayisi {get;set;}
    bool OyuncuOkAt;
    bool yukariBasildi;
    bool asagiBasildi;

    public Rigidbody2D rb;
    public List<GameObject> KuplerPrefab;
    public List<GameObject> Kupler;
    public static List<GameObject> _Kupler;
    /// <summary>
    /// Child objects of the chosen scene cube, in the order their gold pieces are revealed.
    /// </summary>
    private static List<GameObject> altinlar = new List<GameObject>();

    /// <summary>
    /// Static copies of inspector fields, filled in Start, so the static AltinAc can reach the
    /// question UI.
    /// </summary>
    public static GameObject _SoruEkrani;
    public static GameObject _Panel;
    public GameObject SoruEkrani;
    public GameObject Panel;
    private static GameObject SecilenKup;

    public static Text _A;
    public static Text _B;
    public static Text _C;
    public static Text _D;
    public Text A;
    public Text B;
    public Text C;
    public Text D;

    public Animator SonucEkraniMenu;
    public static Animator _SonucEkraniMenu;
    public Text SonucText;
    public Text KazanilanAltin;
    public Text KazanilanElmas;

    public Material MAltin2;
    public Text SoruSonucText;

    public static int Seviye = 1;
    public static bool Paused = false;

    /// <summary>
    /// Index 0 to 3 of the answer slot holding the correct count.
    /// </summary>
    private static int DogruCevap = 0;
    /// <summary>
    /// Number of gold pieces revealed so far, which is also the index of the next one in altinlar.
    /// </summary>
    private static int altinSayac = 0;
    private static int altinCount = 0;
    /// <summary>
    /// Index of the current cube in KuplerPrefab, Kupler and formulList.
    /// </summary>
    private static int sayacKup = 0;

    public static bool AltinAcAktif = false;

    // Use this for initialization
    void Start() {
        // Static fields keep their values across scene loads, so every round must reset them here.
        Paused = false;
        Seviye = PlayerPrefs.GetInt("Seviye");
        txtSeviye.text = Seviye.ToString();
        KacanBalonSayisi = 0;
        //Start kisminda degiskenlerine deger atandi.
        altinSayac = 0;
        altinCount = 0;
        sayacKup = 0;
        Altin = 0;
        Elmas = 0;
        Oyun.OyuncuOkSayisi = 0;
        Dusmanlar = new List<GameObject>();
        RasgeleKonumlar = new List<float>();
        RasgeleKonumlar.Add(1.19f);
        RasgeleKonumlar.Add(-2.15f);
        RasgeleKonumlar.Add(-5.56f);
        // These statics must be set before any enemy is hit, because Dusman calls AltinAc, which
        // uses them.
        _SonucEkraniMenu = SonucEkraniMenu;
        _Panel = Panel;
        _SoruEkrani = SoruEkrani;
        _A = A;
        _B = B;
        _C = C;
        _D = D;
        txtOkSayisi.text = KalanOkSayisi.ToString();
        // Random.Range(0, 3) picks lane 0, 1 or 2. This first enemy becomes SonDusman and sets the
        // spacing for the next spawn.
        GameObject ilkDusman = Instantiate(dusmanPrefabK, new Vector3(12f, RasgeleKonumlar[Random.Range(0, 3)], 0f), Quaternion.identity) as GameObject;
        Dusmanlar.Add(ilkDusman);
        SonDusman = ilkDusman;
        anim = BalonAnim.GetComponent<Animator>();
        // KupSec sets KalanOkSayisi from the cube, so the text written just above is replaced
        // here.
        KupSec();
        _Kupler = Kupler;
    }

    void Update() {
        if (!Paused)
        {
            if (Oyuncu.Oldu)
            {
                // After death, physics is stopped on the balloon by making its body kinematic.
                rb.isKinematic = true;
            }
            KacanBalonKontrol();
            if (SonDusman != null)
            {
                // An enemy at x -0.5 is past 12 - 12 = 0, so the next one spawns this frame.
                if (SonDusman.transform.position.x < (12f - DusmanGelmeAraligi))
                {
                    int Random_sayi = Random.Range(0, (MaviDusmanGelmeOlasiligi + 1));
                    if (Random_sayi == MaviDusmanGelmeOlasiligi)
                    {
                        dusmanPrefab = dusmanPrefabM;
                    }
                    else
                    {
                        dusmanPrefab = dusmanPrefabK;
                    }
                    GameObject YeniDusman = Instantiate(dusmanPrefab, new Vector3(12f, RasgeleKonumlar[Random.Range(0, 3)], 0f), Quaternion.identity) as GameObject;
                    Dusmanlar.Add(YeniDusman);
                    SonDusman = YeniDusman;
                }
            }
            else
            {
                // With no last enemy, one spawns immediately. Random_sayi is fixed at 0, so the M
                // prefab is used only if MaviDusmanGelmeOlasiligi is 0.
                int Random_sayi = 0;
                if (Random_sayi == MaviDusmanGelmeOlasiligi)
                {
                    dusmanPrefab = dusmanPrefabM;
                }
                else
                {
                    dusmanPrefab = dusmanPrefabK;
                }
                GameObject YeniDusman = Instantiate(dusmanPrefab, new Vector3(12f, RasgeleKonumlar[Random.Range(0, 3)], 0f), Quaternion.identity) as GameObject;
                Dusmanlar.Add(YeniDusman);
                SonDusman = YeniDusman;
            }

            // Falling below zero arrows ends the round, the same way losing three lives does.
            if (KalanOkSayisi < 0)
            {
                Oyuncu.Oldu = true;
            }

            if (!Oyuncu.Oldu)
            {


                /* DOKUNMATIK KONTROLU */
                if (Input.touchCount > 0)
                {

                    // Both start as the first touch. The loop then keeps the last touch on the
                    // left half as Ilk and the last on the right half as Son. A touch exactly on
                    // the midline goes to neither.
                    Touch Ilk = Input.GetTouch(0);
                    Touch Son = Input.GetTouch(0);
                    double ekran_ortasi = Screen.width / 2d;

                    foreach (Touch touch in Input.touches)
                    {
                        if (touch.position.x < ekran_ortasi)
                        {
                            Ilk = touch;
                        }
                        else if (touch.position.x > ekran_ortasi)
                        {
                            Son = touch;
                        }

                    }


                    if (Ilk.position.x < ekran_ortasi)
                    {
                        if (Ilk.phase == TouchPhase.Began)
                        {
                            ilk = Ilk.position;
                            son = Ilk.position;

                        }
                        else if (Ilk.phase == TouchPhase.Moved || Ilk.phase == TouchPhase.Stationary)
                        {
                            //Eger oyuncu oldu ise parmagini kaldirdiginda olden dolayi yukari zipliyor. Onu engelledim.
                            if (!Oyuncu.Oldu)
                            {
                                son = Ilk.position;
                                IlkText.text = Screen.height.ToString();
                                // Dragging above the anchor moves the balloon up at 5 units per
                                // second and anything else moves it down. The limits are y 4.28 at
                                // the top and -3.73 at the bottom.
                                if (son.y > ilk.y)
                                {
                                    if (Balon.transform.position.y < 4.28f)
                                    {
                                        Balon.transform.Translate(Vector2.up * 5.0f * Time.deltaTime);

                                    }

                                }
                                else
                                {
                                    if (Balon.transform.position.y > -3.73f)
                                    {
                                        Balon.transform.Translate(Vector2.down * 5.0f * Time.deltaTime);
                                    }
                                }

                                //Parmagi yavasca hareket ettirince direk basiyordu. Bunu engelledim.

                                if (son.y - ilk.y > 75)
                                {
                                    // The anchor follows the finger, staying no more than 60
                                    // pixels behind after a 75-pixel gap. For example, with ilk at
                                    // 100 and son at 200, ilk becomes 140, so moving back below
                                    // 140 reverses direction right away.
                                    ilk.y = son.y - 60;
                                }
                                if (ilk.y - son.y > 75)
                                {
                                    ilk.y = son.y + 60;
                                }

                            }



                        }
                        else if (Ilk.phase == TouchPhase.Ended)
                        {
                            // Lifting the finger clears the anchor, so the next touch starts a new
                            // drag.
                            ilk = Vector2.zero;
                            son = Vector2.zero;
                        }



                    }
                    if (Son.position.x > ekran_ortasi)
                    {
                        // Only a new right-half touch fires, and only while fewer than MaxOkSayisi
                        // player arrows are alive.
                        if (Son.phase == TouchPhase.Began && Oyun.OyuncuOkSayisi < MaxOkSayisi)
                        {
                            if (!Oyuncu.Oldu)
                            {
                                Oyun.OyuncuOkSayisi++;
                                // The count drops before the check. Going from 0 to -1 spawns no
                                // arrow, and the check above ends the round on the next frame.
                                KalanOkSayisi -= 1;
                                if (KalanOkSayisi >= 0)
                                {
                                    Instantiate(oyuncuOkPrefab, new Vector3(OyuncuObject.transform.position.x, OyuncuObject.transform.position.y, OyuncuObject.transform.position.z), Quaternion.identity);
                                    txtOkSayisi.text = KalanOkSayisi.ToString();
                                }
                            }
                        }
                    }


                }

                // The space key fires under the same rules as a right-half tap.
                if (Input.GetKeyDown(KeyCode.Space) && Oyun.OyuncuOkSayisi < MaxOkSayisi)
                {
                    Oyun.OyuncuOkSayisi++;
                    KalanOkSayisi -= 1;
                    if (KalanOkSayisi >= 0)
                    {
                        Instantiate(oyuncuOkPrefab, new Vector3(OyuncuObject.transform.position.x, OyuncuObject.transform.position.y, OyuncuObject.transform.position.z), Quaternion.identity);
                        txtOkSayisi.text = KalanOkSayisi.ToString();
                    }
                }

                // Key-down and key-up set and clear flags, so holding an arrow key keeps the
                // balloon moving each frame.
                if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    yukariBasildi = true;
                }
                if (Input.GetKeyUp(KeyCode.UpArrow))
                {
                    yukariBasildi = false;
                }
                if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    asagiBasildi = true;
                }
                if (Input.GetKeyUp(KeyCode.DownArrow))
                {
                    asagiBasildi = false;
                }
                if (yukariBasildi)
                {
                    if (Balon.transform.position.y < 4.28f)
                    {
                        Balon.transform.Translate(Vector2.up * 5.0f * Time.deltaTime);

                    }
                }
                if (asagiBasildi)
                {
                    if (Balon.transform.position.y > -3.73f)
                    {
                        Balon.transform.Translate(Vector2.down * 5.0f * Time.deltaTime);
                    }
                }

            }
        }
    }
    /// <summary>
    /// Each escape removes one life icon. The third escape resets the counter, ends the round and
    /// lowers the balloon stats through BalonDegerAzalt.
    /// </summary>
    public void KacanBalonKontrol()
    {
        if (KacanBalonSayisi == 1)
        {
            Destroy(Kacan3);
        }
        else if (KacanBalonSayisi == 2)
        {
            Destroy(Kacan2);
        }
        else if (KacanBalonSayisi == 3 && !Oyuncu.Oldu)
        {
            KacanBalonSayisi = 0;
            Destroy(Kacan1);
            Oyuncu.Oldu = true;
            BalonDegerAzalt();
        }
    }
    public void KupSec()
    {
        // Levels 1 to 15 map to cube index Seviye - 1. From level 16 the cube is random.
        if (Seviye < 16)
        {
            sayacKup = Seviye - 1;
        }
        else
        {
            sayacKup = Random.Range(0, KuplerPrefab.Count);
        }
        altinlar.Clear();
        // The prefab copy is shown to the player. The gold names come from the scene object Kupler
        // at the same index.
        SecilenKup = Instantiate(KuplerPrefab[sayacKup]) as GameObject;

        foreach (Transform child in Kupler[sayacKup].transform)
        {
            altinlar.Add(child.gameObject);
        }
        altinCount = altinlar.Count;
        // Arrows are golds + golds / Seviye + 3, using integer division. For example, 8 golds at
        // level 2 give 8 + 4 + 3 = 15.
        KalanOkSayisi = altinCount + altinCount / Seviye + 3;
        txtOkSayisi.text = KalanOkSayisi.ToString();

    }

    /// <summary>
    /// Called once per kill. FindObjectsOfTypeAll also finds inactive objects, so the hidden piece
    /// whose name matches the next entry can be switched on. On the last piece, the cube moves into
    /// view and the question is built.
    /// </summary>
    public static void AltinAc()
    {
        Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(obj => obj.name == altinlar[altinSayac].name).SetActive(true);
        if (altinSayac + 1 == altinCount)
        {
            BalonDegerAzalt();
            SecilenKup.transform.position = new Vector3(-7.51f, 5.19f, 5.07f);
            List<int> mylist = new List<int>();
            // This fills four distinct random numbers from 0 to 99, skipping the true count. On a
            // repeat, i-- retries the same slot.
            for (var i = 0; i < 4; i++)
            {
                int randomSayi = UnityEngine.Random.Range(0, 100);
                if (mylist.Contains(randomSayi) || randomSayi == altinCount)
                {
                    i--;
                }
                else
                {
                    mylist.Add(randomSayi);
                }
            }
            _A.text = mylist[0].ToString();
            _B.text = mylist[1].ToString();
            _C.text = mylist[2].ToString();
            _D.text = mylist[3].ToString();
            // The true count replaces one slot at random. For example, a roll of 2 puts it in C
            // and stores 2 in DogruCevap.
            int _random = UnityEngine.Random.Range(0, 4);
            if (_random == 0)
            {
                _A.text = altinCount.ToString();
                DogruCevap = 0;
            }
            else if (_random == 1)
            {
                _B.text = altinCount.ToString();
                DogruCevap = 1;
            }
            else if (_random == 2)
            {
                _C.text = altinCount.ToString();
                DogruCevap = 2;
            }
            else if (_random == 3)
            {
                _D.text = altinCount.ToString();
                DogruCevap = 3;
            }

            // Pausing freezes enemies and input until the answer coroutine finishes.
            Paused = true;
            _SoruEkrani.SetActive(true);

        }
        else
        {
            altinSayac++;
        }
    }
    /// <summary>
    /// Started by an answer button with the chosen slot index. It recolors each child of the
    /// current cube not tagged AltinYak with MAltin2, 0.1 seconds apart. It then shows the formula
    /// and waits 2 seconds before grading. Paused is this class's own flag and Time.timeScale is
    /// not changed, so these waits still run.
    /// </summary>
    IEnumerator KupleriYak(int index)
    {
        Debug.Log(SecilenKup.name + " : " + SecilenKup.transform.childCount + ": " + SecilenKup.transform.GetChild(0).childCount);
        GameObject AnaKup = Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(obj => obj.name == SecilenKup.name);
        for (var i = 0; i < AnaKup.transform.GetChild(0).childCount; i++)
        {
            Transform nesne = Kupler[sayacKup].transform.GetChild(i);
            if (nesne.tag != "AltinYak")
            {
                GameObject altkup = Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(obj => obj.name == nesne.name);
                Renderer rendere = altkup.GetComponent<Renderer>();
                rendere.material = MAltin2;
                Debug.Log(nesne.name);
                yield return new WaitForSeconds(0.1f);
            }
        }

        KupunFormulunuYaz();

        yield return new WaitForSeconds(2f);
        if (index == DogruCevap)
        {
            SonucText.text = "DOĞRU CEVAP";
            // Only a correct answer moves the saved level forward.
            PlayerPrefs.SetInt("Seviye", Seviye + 1);
        }
        else
        {
            SonucText.text = "YANLIŞ CEVAP";
        }

        // Each gold-enemy kill is worth 10 saved gold, while diamonds count one for one. For
        // example, 7 kills add 70 gold.
        KazanilanAltin.text = "+" + (Altin * 10).ToString();
        KazanilanElmas.text = "+" + Elmas.ToString();
        int _altin = PlayerPrefs.GetInt("Altin");
        int _elmas = PlayerPrefs.GetInt("Elmas");

        PlayerPrefs.SetInt("Altin", _altin + (Altin * 10));
        PlayerPrefs.SetInt("Elmas", _elmas + Elmas);

        _SoruEkrani.SetActive(false);
        // The result menu appears through the animator parameter IsDisabled.
        _SonucEkraniMenu.SetBool("IsDisabled", true);
    }
    void KupunFormulunuYaz()
    {
        SoruSonucText.text = formulList[sayacKup];
    }
    public void OyunuDurdur()
    {
        Paused = true;
    }
    public void OyunaDevamEt()
    {
        Paused = false;
    }
    public void DogruCevapKontrolu(int index)
    {     
        StartCoroutine(KupleriYak(index));
    }
    /// <summary>
    /// Takes 0.25 off both balloon stats. This is called when the round is lost and when the
    /// question is reached. GameControllerScript blocks a new game once either stat falls below
    /// 0.1.
    /// </summary>
    public static void BalonDegerAzalt()
    {
        var _balonTup = PlayerPrefs.GetFloat("BalonTup");
        var _balonhasar = PlayerPrefs.GetFloat("BalonHasar");
        PlayerPrefs.SetFloat("BalonTup", _balonTup - 0.25f);
        PlayerPrefs.SetFloat("BalonHasar", _balonhasar - 0.25f);
    }
}
