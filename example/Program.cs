// The host's part: starts Screen_0 as a new player, runs frames and carries out a player's commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set by Application.quitting; the read loop checks it before it takes each further line.
    /// </summary>
    static bool kapandi;

    public static void Main()
    {
        // Subscribed before Baslat, so a quit raised by a script, even in the first frame, also
        // ends the loop.
        Application.quitting += () => kapandi = true;
        Baslat();
        string satir;
        while (!kapandi && (satir = Console.ReadLine()) != null)
        {
            Calistir(satir);
        }
    }

    // A new player: nothing saved, Screen_0 loaded.
    public static void Baslat()
    {
        // Invariant culture makes float.Parse and Convert.ChangeType read "1.5" with a dot, and
        // makes printed numbers use a dot, whatever the machine's settings.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.scenes["Screen_0"] = Sahneler.AnaMenu;
        Engine.scenes["Screen_3"] = Sahneler.OyunSahnesi;
        // PlayerPrefs lives only in memory, so clearing it and then loading Screen_0 starts over
        // as a player with nothing saved.
        PlayerPrefs.DeleteAll();
        Calistir("sahne Screen_0");
    }

    public static void Calistir(string satir)
    {
        // Runs of spaces are dropped, so a blank line gives an empty array, FirstOrDefault gives
        // null and nothing happens.
        var p = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (p.FirstOrDefault())
            {
                case null:
                    break;
                case "kare":
                    // "kare" alone runs one frame, "kare 5" runs five, and a count of zero or less
                    // runs none.
                    for (var i = p.Length > 1 ? int.Parse(p[1]) : 1; i > 0; i--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "bas":
                    Input.PressKey(Enum.Parse<KeyCode>(p[1]));
                    break;
                case "birak":
                    Input.ReleaseKey(Enum.Parse<KeyCode>(p[1]));
                    break;
                case "dokun":
                    // Each touch is three words, x y phase. "dokun 100 200 Began" has four parts,
                    // and 4 / 3 = 1 touch at (100, 200). A trailing incomplete group is ignored,
                    // and "dokun" alone sets no fingers.
                    Input.SetTouches(Enumerable.Range(0, p.Length / 3).Select(i => new Touch
                    {
                        position = new Vector2(float.Parse(p[3 * i + 1]), float.Parse(p[3 * i + 2])),
                        phase = Enum.Parse<TouchPhase>(p[3 * i + 3])
                    }).ToArray());
                    break;
                case "sahne":
                    SceneManager.LoadScene(p[1]);
                    // LoadScene only marks the scene as pending. This frame builds it at its end,
                    // so the new scene's Starts run on the next frame.
                    Engine.Frame();
                    break;
                case "ekran":
                    // FindObjectsOfTypeAll lists newest first, so Reverse gives creation order;
                    // texts under an inactive parent are skipped.
                    foreach (var yazi in Resources.FindObjectsOfTypeAll<Text>().Reverse().Where(y => y.gameObject.activeInHierarchy))
                    {
                        Console.WriteLine($"{yazi.name}: {yazi.text}");
                    }
                    break;
                case "nesne":
                    foreach (var nesne in Bul(p[1]))
                    {
                        Console.WriteLine(Tarif(nesne));
                    }
                    break;
                case "kayit":
                    foreach (var kayit in PlayerPrefs.all)
                    {
                        Console.WriteLine($"{kayit.Key}: {kayit.Value}");
                    }
                    break;
                default:
                    Dugme(p);
                    break;
            }
        }
        catch (Exception e)
        {
            // A failing command is reported and the loop goes on. A script's exception arrives
            // wrapped by MethodInfo.Invoke, so its inner message is shown.
            Console.WriteLine($"Yapılamadı: {satir} ({(e.InnerException ?? e).Message})");
        }
    }

    // Every live object of that name, in the order they were made.
    public static IEnumerable<GameObject> Bul(string ad) => Resources.FindObjectsOfTypeAll<GameObject>().Where(g => g.name == ad).Reverse();

    // <Script>.<Method> [argument]: a button that calls a public method of the scene's script.
    static void Dugme(string[] p)
    {
        // ad[0] names the script and ad[^1] the method; a word with no dot uses itself for both.
        var ad = p[0].Split('.');
        // Active scripts sort first. OrderBy keeps the newest-first order among equals, so the
        // newest active instance wins, or else the newest inactive one.
        var script = Resources.FindObjectsOfTypeAll<MonoBehaviour>().Where(s => s.GetType().Name == ad[0]).OrderBy(s => !s.gameObject.activeInHierarchy).FirstOrDefault()
            ?? throw new ArgumentException("bu sahnede " + ad[0] + " yok");
        var metot = script.GetType().GetMethod(ad[^1]) ?? throw new ArgumentException(ad[0] + " içinde " + ad[^1] + " yok");
        // With no argument, each parameter takes its declared default. Otherwise every parameter
        // gets the same word: an Animator parameter gets the Animator of the oldest object of that
        // name, and any other type gets the word converted, e.g. "3" to 3 for an int.
        metot.Invoke(script, metot.GetParameters().Select(a => p.Length < 2 ? a.DefaultValue
            : a.ParameterType == typeof(Animator) ? Bul(p[1]).First().GetComponent<Animator>()
            : Convert.ChangeType(p[1], a.ParameterType)).ToArray());
    }

    /// <summary>
    /// One line per object: its name, whether it runs, its world position and its local rotation in
    /// degrees, then the state of each of its components in order.
    /// </summary>
    static string Tarif(GameObject nesne) => $"{nesne.name} active={nesne.activeInHierarchy} position={nesne.transform.position} rotation={nesne.transform.localRotation.eulerAngles}"
        + string.Concat(nesne.GetComponents<Component>().Select(Durum));

    /// <summary>
    /// SpriteRenderer must come before Renderer, which it derives from, or sprites would show only
    /// a material. Each colour byte prints as two hex digits, so white gives FFFFFF. A component of
    /// no listed type adds nothing.
    /// </summary>
    static string Durum(Component c) => c switch
    {
        SpriteRenderer s => $" sprite={s.sprite?.name} color={s.color.r:X2}{s.color.g:X2}{s.color.b:X2} enabled={s.enabled}",
        Renderer r => $" material={r.material?.name} enabled={r.enabled}",
        Image i => $" sprite={i.sprite?.name} anchorMax={i.rectTransform.anchorMax}",
        Animator a => $" controller={a.runtimeAnimatorController?.name} IsDisabled={a.GetBool("IsDisabled")}",
        AudioSource a => $" clip={a.clip?.name} playing={a.isPlaying}",
        Rigidbody2D r => $" kinematic={r.isKinematic}",
        Text t => $" text={t.text}",
        _ => ""
    };
}
