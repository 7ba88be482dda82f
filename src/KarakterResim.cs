/*
 * Shows the saved character in a preview. On start it loads the stored index, turns values above 5
 * into 0, swaps in the matching animator controller, and turns the model 180 degrees about Y.
 */
using UnityEngine;

public class KarakterResim : MonoBehaviour
{
    public GameObject Karakter;
    public RuntimeAnimatorController[] KarakterAnimasyon;

    void Start()
    {
        SetKarakter();
    }

    void SetKarakter()
    {

        int KarakterIndex = 0;

        if (PlayerPrefs.HasKey("KarakterIndex"))
        {
            KarakterIndex = PlayerPrefs.GetInt("KarakterIndex");
        }

        if (KarakterIndex > 5)
        {
            KarakterIndex = 0;
        }


        Animator anim = Karakter.GetComponent<Animator>();
        anim.runtimeAnimatorController = KarakterAnimasyon[KarakterIndex];

        // Sets the rotation outright rather than adding to it, so repeated calls leave the same
        // facing.
        Karakter.transform.localRotation = Quaternion.Euler(0, 180, 0);

    }
}
