// The jobs of Screen_3, the game, played from the menu as a player does.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Sahne;

public class OyunTestleri
{
    /// <summary>
    /// The game counts as over only when the panel is active and its animator has IsDisabled set to
    /// true.
    /// </summary>
    static bool OyunBitti => Nesne("OyunBittiPanel").activeSelf && Bilesen<Animator>("OyunBittiPanel").GetBool("IsDisabled");

    [Fact]
    public void BalonOklarlaVeSolYaridaSurukleyerekSinirlarIcindeGider()
    {
        Oyun();
        var y = Y("Balon");
        // Holding UpArrow for about 13 frames lifts the balloon one unit.
        Komut("bas UpArrow", "kare 12", "birak UpArrow", "kare");
        Assert.Equal(y + 1, Y("Balon"), 2);
        // A left-half drag from screen y 500 to 400, which is downward, lowers the balloon by 0.5.
        Komut("dokun 200 500 Began", "kare", "dokun 200 400 Moved", "kare 6", "dokun 200 400 Ended", "kare");
        Assert.Equal(y + 0.5f, Y("Balon"), 2);
        // After 150 frames in each direction, the balloon stops near 4.33 at the top and near
        // -3.78 at the bottom.
        Komut("bas UpArrow", "kare 150", "birak UpArrow", "kare");
        Assert.InRange(Y("Balon"), 4.28f, 4.37f);
        Komut("bas DownArrow", "kare 150", "birak DownArrow", "kare");
        Assert.InRange(Y("Balon"), -3.82f, -3.73f);
    }

    [Fact]
    public void BoslukVeSagYariyaDokunmaOkAtarEnFazlaUcOkUcar()
    {
        Oyun();
        // Space and a tap on the right half (x 1500) each fire one arrow, and each arrow starts at
        // the player's height.
        Komut("bas Space", "kare", "birak Space", "dokun 1500 500 Began", "kare", "dokun 1500 500 Ended", "kare");
        Assert.Equal(2, Program.Bul("OyuncuOk(Clone)").Count());
        Assert.Equal(Nesne("Oyuncu").transform.position.y, Y("OyuncuOk(Clone)"));
        // Two more shots leave only three arrows in flight.
        Komut("bas Space", "kare", "birak Space", "kare", "bas Space", "kare", "birak Space", "kare");
        Assert.Equal((3, "16"), (Program.Bul("OyuncuOk(Clone)").Count(), Yazi("txtOkSayisi")));
        // After 80 frames the earlier arrows are gone, a new shot flies, and the counter drops by
        // one, from 16 to 15.
        Komut("kare 80", "bas Space", "kare", "birak Space", "kare");
        Assert.Equal((1, "15"), (Program.Bul("OyuncuOk(Clone)").Count(), Yazi("txtOkSayisi")));
    }

    [Fact]
    public void OklarBitinceOyunBiter()
    {
        Oyun();
        // The test fires at most 30 times, 25 frames apart, stopping at game over.
        for (var i = 0; i < 30 && !OyunBitti; i++)
        {
            Komut("bas Space", "kare", "birak Space", "kare 24");
        }
        Assert.Equal((true, "0"), (OyunBitti, Yazi("txtOkSayisi")));
        Assert.NotEmpty(Program.Bul("Kacan1"));
        Assert.True(Bilesen<Rigidbody2D>("Balon").isKinematic);
        // Running out of arrows leaves the saved tube and damage at 0.5 even after 1500 frames.
        Komut("kare 1500");
        Assert.Equal((0.5f, 0.5f), (PlayerPrefs.GetFloat("BalonTup"), PlayerPrefs.GetFloat("BalonHasar")));
    }

    [Fact]
    public void KacanDusmanlarCanGotururUcuncusuOyunuBitirir()
    {
        Oyun();
        // The first enemy appears in one of three lanes.
        Assert.Contains(Y("DusmanK(Clone)"), new[] { 1.19f, -2.15f, -5.56f });
        // Within 330 frames one enemy gets past and removes Kacan3.
        Komut("kare 330");
        Assert.Equal((false, true), (Program.Bul("Kacan3").Any(), Program.Bul("Kacan2").Any()));
        Assert.False(OyunBitti);
        // Two more enemies get past, which removes the last two icons and ends the game. Tube and
        // damage are then saved at 0.25.
        Komut("kare 300");
        Assert.False(Program.Bul("Kacan2").Any() || Program.Bul("Kacan1").Any());
        Assert.True(OyunBitti);
        Assert.Equal((0.25f, 0.25f), (PlayerPrefs.GetFloat("BalonTup"), PlayerPrefs.GetFloat("BalonHasar")));
    }

    [Fact]
    public void DusmanSeviyeyleHizlanirBalonaDeginceDurur()
    {
        Yeni();
        // At Seviye 3 the enemy speed is 5.15.
        PlayerPrefs.SetInt("Seviye", 3);
        Komut("GameControllerScript.OyunaBasla", "kare 2");
        var dusman = Hedef();
        // The balloon cannot go below about -3.8, so targets under -5 are skipped.
        while (dusman.transform.position.y < -5)
        {
            Komut("kare 150");
            dusman = Hedef();
        }
        Hizala("Balon", dusman.transform.position.y);
        Assert.Equal(5.15f, dusman.Hiz);
        // When the enemy touches the balloon it stops at x of about -5 with speed 0.
        Komut("kare 200");
        Assert.Equal(0f, dusman.Hiz);
        Assert.InRange(dusman.transform.position.x, -5.1f, -4.9f);
    }

    [Fact]
    public void VurulanKirmiziDusmanDuserAltinVerirKupParcasiYanar()
    {
        Oyun();
        // On a hit, B1's sprite is hidden and B2 is shown. A red enemy gives 1 gold and lights the
        // first cube piece, then falls 0.5 in six frames.
        var dusman = Vur();
        Assert.Equal((false, true), (dusman.B1.GetComponent<SpriteRenderer>().enabled, dusman.B2.activeSelf));
        Assert.Equal((1, 0), (GameController.Altin, GameController.Elmas));
        Assert.Equal((true, false), (Nesne("Kup1_1").activeSelf, Nesne("Kup1_2").activeSelf));
        var y = dusman.transform.position.y;
        Komut("kare 6");
        Assert.Equal(y - 0.5f, dusman.transform.position.y, 2);
    }

    [Fact]
    public void VurulanMaviDusmanElmasVerir()
    {
        Oyun();
        // With this field set to 0, the second enemy hit is DusmanM. It gives a diamond and lights
        // Kup1_2.
        Bilesen<GameController>("GameController").MaviDusmanGelmeOlasiligi = 0;
        Vur();
        Assert.Equal("DusmanM(Clone)", Vur().name);
        Assert.Equal((1, 1), (GameController.Altin, GameController.Elmas));
        Assert.True(Nesne("Kup1_2").activeSelf);
    }

    [Fact]
    public void DusmanOkuOyuncuyuDusurur()
    {
        Yeni();
        // At Seviye 4 the player waits 1.2 above each target until an enemy arrow ends the game.
        // Afterward the player falls 0.5 in six frames.
        PlayerPrefs.SetInt("Seviye", 4);
        Komut("GameControllerScript.OyunaBasla", "kare 2");
        while (!OyunBitti)
        {
            Hizala("Oyuncu", Hedef().transform.position.y + 1.2f);
            Komut("kare 150");
        }
        Assert.NotEmpty(Program.Bul("Kacan1"));
        Assert.Equal((0.25f, 0.25f), (PlayerPrefs.GetFloat("BalonTup"), PlayerPrefs.GetFloat("BalonHasar")));
        var y = Y("Oyuncu");
        Komut("kare 6");
        Assert.Equal(y - 0.5f, Y("Oyuncu"), 2);
    }

    // Hits every piece of the level's cube and reads the four answers.
    static List<string> KupuTamamla()
    {
        // Eight hits fill the cube.
        for (var i = 0; i < 8; i++)
        {
            Vur();
        }
        return new[] { "A", "B", "C", "D" }.Select(Yazi).ToList();
    }

    /// <summary>
    /// A right answer uses the index of "8". A wrong one uses the first answer that is not "8".
    /// Either way the test then waits 200 frames.
    /// </summary>
    static void Cevapla(List<string> cevaplar, bool dogru) =>
        Komut("GameController.DogruCevapKontrolu " + (dogru ? cevaplar.IndexOf("8") : cevaplar.FindIndex(c => c != "8")), "kare 200");

    [Fact]
    public void TamamlananKupSorulurDogruCevapSeviyeVeKazancVerir()
    {
        Oyun();
        var cevaplar = KupuTamamla();
        Assert.True(Nesne("SoruEkrani").activeSelf && GameController.Paused);
        // The finished cube moves to a fixed spot, the game pauses, and tube and damage are saved
        // at 0.25.
        Assert.Equal(new Vector3(-7.51f, 5.19f, 5.07f), Nesne("Kup1(Clone)").transform.position);
        Assert.Equal((0.25f, 0.25f), (PlayerPrefs.GetFloat("BalonTup"), PlayerPrefs.GetFloat("BalonHasar")));
        Assert.Contains("8", cevaplar);

        Cevapla(cevaplar, true);
        Assert.Equal(("DOĞRU CEVAP", "2 x 2 x 2"), (Yazi("SonucText"), Yazi("SoruSonucText")));
        Assert.Equal(2, PlayerPrefs.GetInt("Seviye"));
        // Each of the eight hits gives one gold or one diamond. Each gold is saved as 10: for
        // example, 5 gold shows "+50", saves 550 gold and 103 diamonds.
        Assert.Equal(8, GameController.Altin + GameController.Elmas);
        Assert.Equal(("+" + GameController.Altin * 10, 500 + GameController.Altin * 10, 100 + GameController.Elmas),
            (Yazi("KazanilanAltin"), PlayerPrefs.GetInt("Altin"), PlayerPrefs.GetInt("Elmas")));
        // Every piece takes the MAltin2 material.
        Assert.All(Nesne("Kup1(Clone)").transform.GetChild(0).Cast<Transform>(), p => Assert.Equal("MAltin2", p.gameObject.GetComponent<Renderer>().material.name));
        Assert.False(Nesne("SoruEkrani").activeSelf);
        Assert.True(Bilesen<Animator>("SonucEkraniMenu").GetBool("IsDisabled"));
    }

    [Fact]
    public void YanlisCevapSeviyeyiKorurIkinciOyunYalnizKendiKazanciniOder()
    {
        Oyun();
        // A wrong answer keeps Seviye at 1.
        Cevapla(KupuTamamla(), false);
        Assert.Equal(("YANLIŞ CEVAP", 1), (Yazi("SonucText"), PlayerPrefs.GetInt("Seviye")));
        var altin = PlayerPrefs.GetInt("Altin");

        // The second game's gold starts from zero, so the saved gold rises only by that game's
        // Altin times 10.
        Komut("GameControllerScript.OyunaBasla 1", "kare 2");
        Cevapla(KupuTamamla(), true);
        Assert.Equal(8, GameController.Altin + GameController.Elmas);
        Assert.Equal(altin + GameController.Altin * 10, PlayerPrefs.GetInt("Altin"));
    }

    [Fact]
    public void DurdurulanOyundaHareketDurur()
    {
        Oyun();
        var dusman = Nesne("DusmanK(Clone)").transform;
        var kup = Nesne("Kup1(Clone)").transform;
        // GameController's pause stops enemies, and resuming moves them left again.
        Komut("GameController.OyunuDurdur", "kare");
        var x = dusman.position.x;
        Komut("kare 10");
        Assert.Equal(x, dusman.position.x);
        Komut("GameController.OyunaDevamEt", "kare");
        Assert.True(dusman.position.x < x);

        // UiManager's pause also freezes the cube's rotation.
        Komut("UiManager.OyunuDurdur", "kare");
        (x, var donus) = (dusman.position.x, kup.localRotation.eulerAngles);
        Komut("kare 10");
        Assert.Equal((x, donus), (dusman.position.x, kup.localRotation.eulerAngles));
        Komut("UiManager.OyunaDevamEt", "kare");
        Assert.True(dusman.position.x < x);
    }

    [Fact]
    public void KupDonerVeTekParmaklaCevrilir()
    {
        Oyun();
        var kup = Nesne("Kup1(Clone)").transform;
        var y = kup.localRotation.eulerAngles.y;
        // The cube turns 0.5 degrees each frame, so 60 frames add 30.
        Komut("kare 60");
        Assert.Equal(y + 30, kup.localRotation.eulerAngles.y, 2);
        // A 50-pixel one-finger drag adds 50 degrees, and the three frames it takes add 1.5, for a
        // total of 31.5 + 50.
        Komut("dokun 100 500 Began", "kare", "dokun 150 500 Moved", "kare", "dokun 150 500 Ended", "kare");
        Assert.Equal(y + 31.5f + 50, kup.localRotation.eulerAngles.y, 2);
    }
}
