/*
 * Shows the saved gold (Altin) and diamond (Elmas) totals in two labels and animates each label
 * toward the stored value. Start writes both labels directly. After that, Update reads PlayerPrefs
 * every frame and moves each label one unit toward its stored value. AltinKaydet and ElmasKaydet
 * store new totals, and the counters then roll to them over the following frames. Both labels must
 * always hold integer text, because Update parses them with Convert.ToInt32.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Internal;

public class AltinElmasControl : MonoBehaviour {

    public Text AltinLabel;
    public Text ElmasLabel;

    int YeniAltinDeger;
    int YeniElmasDeger;

    void Start () {
        SetAltin();
        AltinLabel.text = YeniAltinDeger.ToString();

        SetElmas();
        ElmasLabel.text = YeniElmasDeger.ToString();
    }
	
	// Update is called once per frame
	void Update () {
        YeniAltinDeger = PlayerPrefs.GetInt("Altin");
        YeniElmasDeger = PlayerPrefs.GetInt("Elmas");

        // The label moves by one per frame until it matches. For example, if the label shows 500
        // and the stored value is 510, it reaches 510 after ten frames.
        if (YeniAltinDeger != Convert.ToInt32(AltinLabel.text))
        {
            if (YeniAltinDeger < Convert.ToInt32(AltinLabel.text))
            {
                AltinLabel.text = (Convert.ToInt32(AltinLabel.text) - 1).ToString();
            }else
            {
                AltinLabel.text = (Convert.ToInt32(AltinLabel.text) + 1).ToString();
            }
        }
        if (YeniElmasDeger != Convert.ToInt32(ElmasLabel.text))
        {
            if(YeniElmasDeger < Convert.ToInt32(ElmasLabel.text))
            {
                ElmasLabel.text = ( Convert.ToInt32(ElmasLabel.text)- 1).ToString();
            }else
            {
                ElmasLabel.text = ( Convert.ToInt32(ElmasLabel.text) + 1).ToString();
            }
        }
    }

    /// <summary>
    /// Only the stored value changes here, so the label does not jump at once. Update walks it to
    /// the new total.
    /// </summary>
    public void AltinKaydet(int deger)
    {
        PlayerPrefs.SetInt("Altin", deger);
        SetAltin();

    }
    public void ElmasKaydet(int deger)
    {
        PlayerPrefs.SetInt("Elmas", deger);
        SetElmas();
    }
    void SetAltin()
    {
        YeniAltinDeger = PlayerPrefs.GetInt("Altin");
    }
    void SetElmas()
    {
        YeniElmasDeger = PlayerPrefs.GetInt("Elmas");
    }
    IEnumerator Bekle(float sure)
    {
        yield return new WaitForSeconds(sure); ;
    }
}
