// The host's part: the game's two scenes, built in code, with blank placeholder art named after its role.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method builds one scene's objects into the engine. Baslat registers them in Engine.scenes,
/// and a frame calls one after it clears the old scene.
/// </summary>
public static class Sahneler
{
    // Screen_0, the menu.
    public static void AnaMenu()
    {
        // Made first, so in the scene's first frame its Start runs before the Start of every
        // script made after it, since Frame calls Starts in creation order.
        Nesne("IlkAyarlar", null, typeof(IlkAyarlar));
        // Doldur fills each still-null public field with a new object or asset named after the
        // field.
        Doldur(Ekle<AltinElmasControl>("AltinElmasControl"));
        Doldur(Ekle<BalonAyarController>("BalonAyarController"));
        UyariPaneli();
        Balon();
        Ui("MenuPanel", typeof(Animator));
        Doldur(Ekle<SesController>("SesController"));
        Doldur(Ekle<SesResimController>("SesResimController"));

        // One array of six controllers is shared by KarakterController and KarakterResim, so both
        // use the same index for the same character.
        var animasyonlar = Varliklar<RuntimeAnimatorController>("KarakterAnimasyon", 6);
        var karakter = Ekle<KarakterController>("KarakterController");
        // Fields set before Doldur keep their values, since Doldur fills only fields that are
        // still null.
        karakter.Karakter = Nesne("Karakter", null, typeof(Animator));
        karakter.KarakterAnimasyon = animasyonlar;
        karakter.ProfilSprite = Varliklar<Sprite>("Profil", 6);
        karakter.KarakterIsimleri = new[] { "Ali", "Ayşe", "Mehmet", "Zeynep", "Can", "Elif" };
        // One value per character. Like the names, profiles and animations, each array has six
        // entries, read by the same index.
        karakter.KarakterEnerjileri = new[] { 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f };
        karakter.KarakterUcuslari = new[] { 1f, 0.9f, 0.8f, 0.7f, 0.6f, 0.5f };
        Doldur(karakter);
        var resim = Ekle<KarakterResim>("KarakterResim");
        resim.Karakter = Nesne("KarakterModel", null, typeof(Animator));
        resim.KarakterAnimasyon = animasyonlar;
        Doldur(Ekle<KarakterSecimController>("KarakterSecimController"));
    }

    // Screen_3, the game.
    public static void OyunSahnesi()
    {
        var oyun = Ekle<GameController>("GameController");
        // Balon() also makes a UiManager for this scene; the same balloon object serves as both
        // Balon and BalonAnim.
        oyun.Balon = oyun.BalonAnim = Balon();
        oyun.Balon.tag = "Balon";
        oyun.Balon.transform.position = new Vector3(-6, -1, 0);
        // With the default 1 x 1 collider, the balloon's world position decides what it overlaps.
        oyun.Balon.AddComponent<Collider2D>();
        oyun.Balon.AddComponent<Animator>();
        oyun.rb = oyun.Balon.AddComponent<Rigidbody2D>();
        // Ui returns the Animator, so .gameObject is needed before the panel is made inactive. The
        // player's Panel and oyunBittiMenu below point at this same panel.
        oyun.Panel = Pasif(Ui("OyunBittiPanel", typeof(Animator)).gameObject);
        // The player hangs under the balloon, so that its arrows reach every lane.
        oyun.OyuncuObject = Nesne("Oyuncu", oyun.Balon, typeof(Oyuncu), typeof(Collider2D));
        // Nesne parented Oyuncu at world (0, 0, 0), which left its localPosition at (6, 1, 0).
        // This line replaces that, so the player sits at world (-6 + 0.3, -1 - 2.5, 0) = (-5.7,
        // -3.5, 0) and moves with the balloon.
        oyun.OyuncuObject.transform.localPosition = new Vector3(0.3f, -2.5f, 0);
        var oyuncu = oyun.OyuncuObject.GetComponent<Oyuncu>();
        oyuncu.Panel = oyun.Panel;
        oyuncu.oyunBittiMenu = oyun.Panel.GetComponent<Animator>();

        // Prefablar is inactive, so its children never run or collide. A copy made by Instantiate
        // has no parent, so it does run.
        var prefablar = Pasif(Nesne("Prefablar"));
        var dusmanOk = Nesne("DusmanOk", prefablar, typeof(DusmanOk), typeof(Collider2D));
        dusmanOk.tag = "DusmanOk";
        oyun.oyuncuOkPrefab = Nesne("OyuncuOk", prefablar, typeof(OyuncuOk), typeof(Collider2D));
        oyun.oyuncuOkPrefab.tag = "OyuncuOk";
        // Both enemy kinds share one arrow prefab.
        oyun.dusmanPrefabK = DusmanPrefab("DusmanK", prefablar, dusmanOk);
        oyun.dusmanPrefabM = DusmanPrefab("DusmanM", prefablar, dusmanOk);

        // A cube for each formula: its first child holds the pieces, unlit until an enemy is hit.
        oyun.KuplerPrefab = new List<GameObject>();
        oyun.Kupler = new List<GameObject>();
        // Reads the private formulList of the GameController just made, as it stands after
        // construction; each entry makes one cube.
        var formuller = (string[])typeof(GameController).GetField("formulList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oyun);
        // One material is shared by every piece of every cube.
        var altin = new Material { name = "MAltin1" };
        for (var k = 1; k <= formuller.Length; k++)
        {
            var kup = Nesne("Kup" + k, prefablar, typeof(Kup));
            kup.transform.position = new Vector3(4, 3, 5);
            var parcalar = Nesne("Kup" + k + "Parcalar", kup);
            // A formula's piece count is the product of its sides: "2 x 3" gives 1 * 2 * 3 = 6
            // pieces, named Kup1_1 to Kup1_6 for the first cube.
            var adet = formuller[k - 1].Split(" x ").Aggregate(1, (carpim, boyut) => carpim * int.Parse(boyut));
            for (var p = 1; p <= adet; p++)
            {
                Pasif(Nesne("Kup" + k + "_" + p, parcalar, typeof(Renderer))).GetComponent<Renderer>().material = altin;
            }
            // Index k - 1 in KuplerPrefab and in Kupler refers to the same cube: the cube itself
            // in one and its pieces holder in the other.
            oyun.KuplerPrefab.Add(kup);
            oyun.Kupler.Add(parcalar);
        }

        oyun.SoruEkrani = Nesne("SoruEkrani");
        // The four answer texts are made while SoruEkrani is still active, and the whole screen is
        // hidden afterwards.
        oyun.A = Yazi("A", oyun.SoruEkrani);
        oyun.B = Yazi("B", oyun.SoruEkrani);
        oyun.C = Yazi("C", oyun.SoruEkrani);
        oyun.D = Yazi("D", oyun.SoruEkrani);
        Pasif(oyun.SoruEkrani);
        // Doldur comes after the fields set above, so only the remaining ones are filled.
        Doldur(oyun);
        // Each scene gets its own GameControllerScript with a hidden warning panel.
        UyariPaneli();
    }

    // The balloon with its label and basket, and the UiManager that puts the saved look on it.
    static GameObject Balon()
    {
        var ui = Ekle<UiManager>("UiManager");
        ui.Balon = Nesne("Balon", null, typeof(SpriteRenderer));
        // Etiket and Sepet are children of the balloon, so they follow its position.
        ui.Etiket = Nesne("Etiket", ui.Balon, typeof(SpriteRenderer));
        ui.Sepet = Nesne("Sepet", ui.Balon, typeof(SpriteRenderer));
        // Placeholder sprites named Balon0 to Balon2.
        ui.BalonSprite = Varliklar<Sprite>("Balon", 3);
        ui.RenkliBalonlar = Varliklar<Sprite>("RenkliBalon", 3);
        ui.EtiketSprite = Varliklar<Sprite>("Etiket", 6);
        ui.SepetSprite = Varliklar<Sprite>("Sepet", 6);
        return ui.Balon;
    }

    static void UyariPaneli()
    {
        var script = Ekle<GameControllerScript>("GameControllerScript");
        script.Panel = Pasif(Nesne("Panel"));
        // Uyari sits under Panel, so it runs only when both are active.
        script.Uyari = Pasif(Nesne("Uyari", script.Panel));
        script.txtUyari = Yazi("txtUyari", script.Uyari);
    }

    static GameObject DusmanPrefab(string ad, GameObject ust, GameObject ok)
    {
        var nesne = Nesne(ad, ust, typeof(Dusman), typeof(Collider2D));
        var dusman = nesne.GetComponent<Dusman>();
        dusman.DusmanOkPrefab = ok;
        // Each enemy has a body B1 with a sprite and an inactive B2 under it.
        dusman.B1 = Nesne("B1", nesne, typeof(SpriteRenderer));
        dusman.B2 = Pasif(Nesne("B2", nesne));
        return nesne;
    }

    // Every empty public field of a script gets an object or asset named after the field.
    static T Doldur<T>(T script) where T : Component
    {
        // Only public instance fields that hold null are filled. Value types never hold null, and
        // strings and arrays match no branch, so they stay null.
        foreach (var alan in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(a => a.GetValue(script) == null))
        {
            var tur = alan.FieldType;
            if (tur == typeof(GameObject))
            {
                alan.SetValue(script, Nesne(alan.Name));
            }
            else if (tur == typeof(Button))
            {
                // The button gets an Image on its own object, and its image field points at that
                // Image.
                var dugme = (Button)Ui(alan.Name, tur);
                dugme.image = dugme.gameObject.AddComponent<Image>();
                alan.SetValue(script, dugme);
            }
            else if (tur.IsSubclassOf(typeof(Component)))
            {
                // Any other component gets a UI object of its own with a RectTransform.
                alan.SetValue(script, Ui(alan.Name, tur));
            }
            else if (tur.IsSubclassOf(typeof(UnityEngine.Object)))
            {
                // Assets such as clips or sprites are created bare, with no game object; the type
                // needs a public parameterless constructor.
                var varlik = (UnityEngine.Object)Activator.CreateInstance(tur);
                varlik.name = alan.Name;
                alan.SetValue(script, varlik);
            }
        }
        return script;
    }

    static GameObject Nesne(string ad, GameObject ust = null, params Type[] bilesenler)
    {
        var nesne = new GameObject(ad, bilesenler);
        // Parenting after creation keeps the world position at the origin, so a child's
        // localPosition becomes the negated world position of its parent.
        nesne.transform.parent = ust?.transform;
        return nesne;
    }

    static T Ekle<T>(string ad) where T : Component => Nesne(ad, null, typeof(T)).GetComponent<T>();

    /// <summary>
    /// The RectTransform is added before the component, so it replaces the plain Transform.
    /// </summary>
    static Component Ui(string ad, Type tur, GameObject ust = null) => Nesne(ad, ust, typeof(RectTransform)).AddComponent(tur);

    static Text Yazi(string ad, GameObject ust) => (Text)Ui(ad, typeof(Text), ust);

    static GameObject Pasif(GameObject nesne)
    {
        nesne.SetActive(false);
        return nesne;
    }

    /// <summary>
    /// Names run from ad0 to ad(adet - 1): Varliklar&lt;Sprite&gt;("Profil", 6) gives Profil0 to
    /// Profil5.
    /// </summary>
    static T[] Varliklar<T>(string ad, int adet) where T : UnityEngine.Object, new() => Enumerable.Range(0, adet).Select(i => new T { name = ad + i }).ToArray();
}
