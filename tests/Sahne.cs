// Plays the game from example/ as a player does: a new start, commands, keys and frames.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Sahne
{
    // A new player on Screen_0, after the first run has saved the defaults and loaded it again.
    public static void Yeni()
    {
        Random.InitState(3);
        Program.Baslat();
        Komut("kare 2");
    }

    // A new player who starts a game from the menu.
    public static void Oyun()
    {
        Yeni();
        Komut("GameControllerScript.OyunaBasla", "kare 2");
    }

    public static void Komut(params string[] satirlar)
    {
        foreach (var satir in satirlar)
        {
            Program.Calistir(satir);
        }
    }

    public static GameObject Nesne(string ad) => Program.Bul(ad).Last();

    public static T Bilesen<T>(string ad) => Nesne(ad).GetComponent<T>();

    public static string Yazi(string ad) => Bilesen<Text>(ad).text;

    public static float Y(string ad) => Nesne(ad).transform.position.y;

    // Holds an arrow key until the named object is at the given height.
    public static void Hizala(string ad, float y)
    {
        var tus = y > Y(ad) ? "UpArrow" : "DownArrow";
        Komut("bas " + tus);
        for (var i = 0; i < 150 && System.Math.Abs(y - Y(ad)) > 0.1f; i++)
        {
            Komut("kare");
        }
        Komut("birak " + tus, "kare");
    }

    // The newest enemy still flying, once it is far enough away to aim at.
    public static Dusman Hedef()
    {
        for (var i = 0; i < 600; i++)
        {
            var hedef = Resources.FindObjectsOfTypeAll<Dusman>().FirstOrDefault(d => d.gameObject.activeInHierarchy && d.B1.GetComponent<SpriteRenderer>().enabled);
            if (hedef != null && hedef.transform.position.x > 6)
            {
                return hedef;
            }
            Komut("kare");
        }
        return null;
    }

    // Aims at the next enemy, shoots and waits until it is hit.
    public static Dusman Vur()
    {
        var hedef = Hedef();
        Hizala("Oyuncu", hedef.transform.position.y);
        Komut("bas Space", "kare", "birak Space");
        for (var i = 0; i < 120 && hedef.B1.GetComponent<SpriteRenderer>().enabled; i++)
        {
            Komut("kare");
        }
        return hedef;
    }
}
