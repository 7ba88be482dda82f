/*
 * Upgrade screen for two balloon stats, BalonTup and BalonHasar. Each is stored in PlayerPrefs as
 * a fraction from 0 to 1. A button buys one 0.25 step for gold, costing 25 or 40. The matching Set
 * method then redraws the percent text and sets the bar height through anchorMax.y.
 */
using UnityEngine;
using UnityEngine.UI;

public class BalonAyarController : MonoBehaviour {

    public Image BalonTupProgess;
    public Text BalonTupText;
    
    public Image BalonHasarProgess;
    public Text BalonHasarText;

    // Use this for initialization

    void Start () {
        SetBalonTup();
        SetBalonHasar();
    }
	
    public void BalonTupArttir()
    {
        float x = PlayerPrefs.GetFloat("BalonTup");
        x += 0.25f;
        // The 1.1 limit allows a stat to reach 1.0 despite float rounding. A step from 0.75 to 1.0
        // passes, but 1.0 to 1.25 is refused.
        if (x < 1.1f)
        {
            int _altin = PlayerPrefs.GetInt("Altin");
            _altin -= 25;
            // A purchase is allowed when gold exactly covers the price. For example, 25 gold minus
            // 25 gives 0, which passes the check.
            if (_altin > -1)
            {
                PlayerPrefs.SetInt("Altin", _altin);
                PlayerPrefs.SetFloat("BalonTup", x);
                SetBalonTup();
            }
        }
    }

    void SetBalonTup()
    {
        float BalonTup = PlayerPrefs.GetFloat("BalonTup");
        // The fraction is truncated to a whole percent, so 0.75 is shown as "%75".
        BalonTupText.text ="%"+ (int)(BalonTup * 100);
        BalonTupProgess.rectTransform.anchorMax = new Vector2(BalonTupProgess.rectTransform.anchorMax.x, BalonTup);

     
    }

    public void BalonHasarArttir()
    {
        float x = PlayerPrefs.GetFloat("BalonHasar");
        x += 0.25f;
        if(x < 1.1f)
        {
            int _altin = PlayerPrefs.GetInt("Altin");
            // Damage repair costs 40 gold per step, using the same limit and check as the tank
            // upgrade.
            _altin -= 40;
            if(_altin > -1)
            {
                PlayerPrefs.SetInt("Altin", _altin);
                PlayerPrefs.SetFloat("BalonHasar", x);
                SetBalonHasar();
            }
        
        }
    }

    void SetBalonHasar()
    {
        float BalonHasar = PlayerPrefs.GetFloat("BalonHasar");
        BalonHasarText.text ="%" +( int)(BalonHasar * 100);
        BalonHasarProgess.rectTransform.anchorMax = new Vector2(BalonHasarProgess.rectTransform.anchorMax.x, BalonHasar);
        
    }
    
}
