// The jobs of Screen_0, the menu, carried out as a player does.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Sahne;

public class MenuTestleri
{
    [Fact]
    public void IlkAcilisVarsayilanlariKaydederSonrakiAcilisKorur()
    {
        Yeni();
        // A first start shows 500 gold and 100 diamonds and saves the defaults read below: tube
        // and damage at 0.5, colour 03A9F4, Etiket 5, Seviye 1, sound and music on, and no
        // character bought.
        Assert.Equal(("500", "100"), (Yazi("AltinLabel"), Yazi("ElmasLabel")));
        Assert.Equal((0.5f, 0.5f, "03A9F4"), (PlayerPrefs.GetFloat("BalonTup"), PlayerPrefs.GetFloat("BalonHasar"), PlayerPrefs.GetString("BalonRenk")));
        Assert.Equal(new[] { 5, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 1 },
            new[] { "Etiket", "Sepet", "Balon", "KarakterIndex", "Seviye", "K1Alindi", "K2Alindi", "K3Alindi", "K4Alindi", "K5Alindi", "Ses", "Muzik" }.Select(PlayerPrefs.GetInt));

        // The scene is reloaded before reading, so the 475 gold and 75% come from saved values:
        // one tube upgrade costs 25 gold and adds 25 points (50% to 75%).
        Komut("BalonAyarController.BalonTupArttir", "sahne Screen_0", "kare");
        Assert.Equal(("475", "%75"), (Yazi("AltinLabel"), Yazi("BalonTupText")));

        // IlkAyarlarKaydet writes the defaults again, so two frames later gold is back to 500 and
        // the tube to 50%.
        Komut("IlkAyarlar.IlkAyarlarKaydet", "kare 2");
        Assert.Equal(("500", "%50"), (Yazi("AltinLabel"), Yazi("BalonTupText")));
    }

    [Fact]
    public void SayaclarYeniMiktaraKareKareYaklasir()
    {
        Yeni();
        // The labels move one unit per frame toward the new amount: after one frame 500 becomes
        // 501 and 100 becomes 99.
        Komut("AltinElmasControl.AltinKaydet 502", "AltinElmasControl.ElmasKaydet 98", "kare");
        Assert.Equal(("501", "99"), (Yazi("AltinLabel"), Yazi("ElmasLabel")));
        // Five more frames only reach 502 and 98, so the counters stop at the saved amount.
        Komut("kare 5");
        Assert.Equal(("502", "98"), (Yazi("AltinLabel"), Yazi("ElmasLabel")));
    }

    [Fact]
    public void BalonTupuVeHasariAltinlaArtar()
    {
        Yeni();
        // Tube costs 25 and damage costs 40: 500 - 25 - 40 = 435.
        Komut("BalonAyarController.BalonTupArttir", "BalonAyarController.BalonHasarArttir");
        Assert.Equal(435, PlayerPrefs.GetInt("Altin"));
        Assert.Equal(("%75", "%75"), (Yazi("BalonTupText"), Yazi("BalonHasarText")));
        // The damage bar's anchorMax.y matches the 0.75 value.
        Assert.Equal(0.75f, Bilesen<Image>("BalonHasarProgess").rectTransform.anchorMax.y);
    }

    [Fact]
    public void BalonYukseltmesiYuzdeYuzuVeAltiniAsmaz()
    {
        Yeni();
        // Two upgrades take the tube from 0.5 to 1 for 50 gold; the third is refused at 100% and
        // charges nothing, so gold stays 450.
        Komut("BalonAyarController.BalonTupArttir", "BalonAyarController.BalonTupArttir", "BalonAyarController.BalonTupArttir");
        Assert.Equal((1f, 450), (PlayerPrefs.GetFloat("BalonTup"), PlayerPrefs.GetInt("Altin")));
        Assert.Equal(1f, Bilesen<Image>("BalonTupProgess").rectTransform.anchorMax.y);

        // With 39 gold, the 40-gold damage upgrade is refused, and value, gold and label stay the
        // same.
        Komut("AltinElmasControl.AltinKaydet 39", "BalonAyarController.BalonHasarArttir");
        Assert.Equal((0.5f, 39, "%50"), (PlayerPrefs.GetFloat("BalonHasar"), PlayerPrefs.GetInt("Altin"), Yazi("BalonHasarText")));
    }

    [Fact]
    public void OyunaBaslaSahneDegistirirCikisKapatir()
    {
        Yeni();
        // With argument 0 and a full balloon, the game scene loads, which the GameController
        // object shows.
        Komut("GameControllerScript.OyunaBasla 0", "kare");
        Assert.NotEmpty(Program.Bul("GameController"));

        PlayerPrefs.SetFloat("BalonTup", 0);
        // Argument 1 loads the IlkAyarlar scene even though the tube is empty.
        Komut("GameControllerScript.OyunaBasla 1", "kare");
        Assert.NotEmpty(Program.Bul("IlkAyarlar"));

        Komut("GameControllerScript.LoadScene Screen_3", "kare");
        Assert.NotEmpty(Program.Bul("GameController"));

        var kapandi = false;
        // Cikis is detected through the Application.quitting event.
        Application.quitting += () => kapandi = true;
        Komut("GameControllerScript.Cikis");
        Assert.True(kapandi);
    }

    [Theory]
    [InlineData(0f, 0.5f, "Balonun tüpünü doldur")]
    [InlineData(0.5f, 0.05f, "Balonun hasarını onar")]
    [InlineData(0f, 0f, "Balonun tüpünü doldur ve hasarını onar")]
    public void OyunaBaslaEksikBalondaUyarir(float tup, float hasar, string uyari)
    {
        // Each row gives a tube and damage pair that should stop the start: an empty tube, damage
        // 0.05, or both. The test expects the matching warning and no game scene.
        Yeni();
        PlayerPrefs.SetFloat("BalonTup", tup);
        PlayerPrefs.SetFloat("BalonHasar", hasar);
        Komut("GameControllerScript.OyunaBasla 0", "kare");
        Assert.Equal(uyari, Yazi("txtUyari"));
        Assert.True(Nesne("txtUyari").activeInHierarchy);
        Assert.Empty(Program.Bul("GameController"));
    }

    [Fact]
    public void BalonGorunumuKaydedilirMenudeVeOyundaGorunur()
    {
        Yeni();
        // The five calls save the colour FF8000, label 2, basket 3 and balloon 1. The loop then
        // checks that both the menu and the game scene apply them.
        Komut("UiManager.SetBalonRenk FF8000", "UiManager.BalonRenkKaydet FF8000", "UiManager.EtiketKaydet 2", "UiManager.SepetKaydet 3", "UiManager.BalonKaydet 1");
        foreach (var sahne in new[] { "Screen_0", "Screen_3" })
        {
            Komut("sahne " + sahne, "kare");
            var balon = Bilesen<SpriteRenderer>("Balon");
            // FF8000 is read as Color32(255, 128, 0, 255).
            Assert.Equal(("Balon1", new Color32(255, 128, 0, 255)), (balon.sprite.name, balon.color));
            Assert.Equal(("Etiket2", "Sepet3"), (Bilesen<SpriteRenderer>("Etiket").sprite.name, Bilesen<SpriteRenderer>("Sepet").sprite.name));
        }
    }

    [Fact]
    public void RenkliBalonVeAralikDisiSecimler()
    {
        Yeni();
        // The "renkli" colour picks a RenkliBalon sprite with a white tint. Label 6 and basket 9
        // fall back to sprite 0.
        Komut("UiManager.BalonRenkKaydet renkli", "UiManager.BalonKaydet 2", "UiManager.SetBalonRenk renkli", "UiManager.EtiketKaydet 6", "UiManager.SepetKaydet 9");
        var balon = Bilesen<SpriteRenderer>("Balon");
        Assert.Equal(("RenkliBalon2", new Color32(255, 255, 255, 255)), (balon.sprite.name, balon.color));
        Assert.Equal(("Etiket0", "Sepet0"), (Bilesen<SpriteRenderer>("Etiket").sprite.name, Bilesen<SpriteRenderer>("Sepet").sprite.name));
        // Balloon 3 also falls back to RenkliBalon0.
        Komut("UiManager.BalonKaydet 3");
        Assert.Equal("RenkliBalon0", balon.sprite.name);
    }

    [Fact]
    public void MenuPaneliAcilirKapanir()
    {
        Yeni();
        var panel = Bilesen<Animator>("MenuPanel");
        // EnabledAnimator sets IsDisabled to true, ToggleAnimator flips it, and DisabledAnimator
        // sets it to false.
        Komut("UiManager.EnabledAnimator MenuPanel");
        Assert.True(panel.GetBool("IsDisabled"));
        Komut("UiManager.ToggleAnimator MenuPanel");
        Assert.False(panel.GetBool("IsDisabled"));
        Komut("UiManager.ToggleAnimator MenuPanel", "UiManager.DisabledAnimator MenuPanel");
        Assert.False(panel.GetBool("IsDisabled"));
    }

    [Fact]
    public void SesVeMuzikAcilipKapanirSimgelerIzler()
    {
        Yeni();
        var muzik = Bilesen<AudioSource>("audioMuzik");
        var buton = Bilesen<AudioSource>("audioButon");
        Assert.Equal((true, "Muzik"), (muzik.isPlaying, muzik.clip.name));
        // Each Kaydet toggles a saved flag from 1 to 0, so music stops and ButonSesCal plays
        // nothing. Both icons switch to their Kapali sprites.
        Komut("SesController.MuzikKaydet", "SesResimController.SetMuzikResim", "SesController.SesKaydet", "SesResimController.SetSesResim", "SesController.ButonSesCal");
        Assert.Equal((false, false, 0, 0), (muzik.isPlaying, buton.isPlaying, PlayerPrefs.GetInt("Muzik"), PlayerPrefs.GetInt("Ses")));
        Assert.Equal(("MuzikKapali", "SesKapali"), (Bilesen<Button>("MuzikButton").image.sprite.name, Bilesen<Button>("SesButton").image.sprite.name));

        // A second SesKaydet turns sound back on. After the reload, music stays off because its
        // flag was saved, while the button sound plays again.
        Komut("SesController.SesKaydet", "sahne Screen_0", "kare", "SesController.ButonSesCal");
        Assert.Equal((false, true), (Bilesen<AudioSource>("audioMuzik").isPlaying, Bilesen<AudioSource>("audioButon").isPlaying));
        Assert.Equal(("MuzikKapali", "SesAcik"), (Bilesen<Button>("MuzikButton").image.sprite.name, Bilesen<Button>("SesButton").image.sprite.name));
    }

    [Fact]
    public void KarakterKartiSecilenKarakteriGosterir()
    {
        Yeni();
        // One damage upgrade before choosing character 2 shows up on the card as a damage bar of
        // 0.75 next to the tube's 0.5.
        Komut("BalonAyarController.BalonHasarArttir", "KarakterSecimController.KarakterSec 2", "sahne Screen_0", "kare");
        Assert.Equal(("KarakterAnimasyon2", "KarakterAnimasyon2"), (Bilesen<Animator>("Karakter").runtimeAnimatorController.name, Bilesen<Animator>("KarakterModel").runtimeAnimatorController.name));
        // The character model is turned 180 degrees around y.
        Assert.Equal(180f, Nesne("KarakterModel").transform.localRotation.eulerAngles.y);
        Assert.Equal(("Mehmet", "Profil2", "1"), (Yazi("KarakterIsimText"), Bilesen<Image>("Profil").sprite.name, Yazi("Seviye")));
        // For this character the energy and flight bars read 0.7 and 0.8.
        Assert.Equal((0.7f, 0.8f), (Bilesen<Image>("KarakterEnerji").rectTransform.anchorMax.x, Bilesen<Image>("KarakterUcus").rectTransform.anchorMax.x));
        Assert.Equal((0.5f, 0.75f), (Bilesen<Image>("BalonTup").rectTransform.anchorMax.x, Bilesen<Image>("BalonHasar").rectTransform.anchorMax.x));
    }

    [Fact]
    public void KarakterDukkaniElmaslaSatarSecileninDugmesiniGizler()
    {
        Yeni();
        // Each purchase costs 20 diamonds, so after i purchases 100 - 20i remain. KarakterIndex
        // becomes i - 1, and only the K{i}Btn of the newest character is hidden.
        for (var i = 1; i <= 5; i++)
        {
            Komut($"KarakterSecimController.Karakter{i}SatinAl 20");
            Assert.Equal((100 - 20 * i, i - 1, false), (PlayerPrefs.GetInt("Elmas"), PlayerPrefs.GetInt("KarakterIndex"), Nesne($"K{i}BtnUcretli").activeSelf));
            Assert.Equal(Enumerable.Range(1, 5).Select(k => k != i), Enumerable.Range(1, 5).Select(k => Nesne($"K{k}Btn").activeSelf));
        }
        // Because Karakter{i}SatinAl sets index i - 1, KarakterSec 2 hides K3Btn. After the
        // reload, all paid buttons stay hidden because all five were bought.
        Komut("KarakterSecimController.KarakterSec 2", "sahne Screen_0", "kare");
        Assert.Equal(new[] { true, true, false, true, true }, Enumerable.Range(1, 5).Select(k => Nesne($"K{k}Btn").activeSelf));
        Assert.All(Enumerable.Range(1, 5), k => Assert.False(Nesne($"K{k}BtnUcretli").activeSelf));
    }

    [Fact]
    public void AzElmaslaKarakterAlinmaz()
    {
        Yeni();
        // A price of 101 is more than the 100 diamonds, so the diamonds, the saved flags and the
        // paid button all stay unchanged.
        Komut("KarakterSecimController.Karakter4SatinAl 101");
        Assert.Equal((100, 0, 0, true), (PlayerPrefs.GetInt("Elmas"), PlayerPrefs.GetInt("K4Alindi"), PlayerPrefs.GetInt("KarakterIndex"), Nesne("K4BtnUcretli").activeSelf));
    }
}
