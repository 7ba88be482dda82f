/*
 * Ends the game for the player. While Oldu is not set, a trigger hit by an object tagged "DusmanOk"
 * destroys that object, shows the game-over panel and calls GameController.BalonDegerAzalt. The
 * static Oldu flag is reset in Start. Once it is set, Update moves the player down 5 units per second.
 */
using UnityEngine;

public class Oyuncu : MonoBehaviour
{


    public static bool Oldu { get; set; }

    public Animator oyunBittiMenu;

    public GameObject Panel;

    // Start is called before the first frame update
    void Start()
    {
        Oldu = false;

    }

    // Update is called once per frame
    void Update()
    {

        if (Oldu)
        {

            gameObject.transform.Translate(Vector2.down * 5 * Time.deltaTime);
            // Runs every frame while Oldu is true, so the panel and the animator flag are set
            // again each frame.
            Oldun();
        }

    }


    void OnTriggerEnter2D(Collider2D coll)
    {

        if (coll.gameObject.tag == "DusmanOk" && !Oldu)
        {

            Destroy(coll.gameObject);
            Oldun();
            GameController.BalonDegerAzalt();

        }

    }

    public void Oldun()
    {

        Oldu = true;

        Panel.gameObject.SetActive(true); // Menünün setactive true 
        oyunBittiMenu.SetBool("IsDisabled", true);




    }




}
