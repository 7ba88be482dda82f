/*
 * Moves a player arrow right at 12 units per second while the game is not paused. Once its x
 * passes 8.34 it destroys the arrow and lowers the shared arrow count.
 */
using UnityEngine;

public class OyuncuOk : MonoBehaviour
{
    float x, y, z;

    // Start is called before the first frame update
    public float Hiz = 0.2f;
    void Start()
    {

        x = gameObject.transform.position.x;
        y = gameObject.transform.position.y;
        z = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // While paused, the arrow neither moves nor gets removed.
        if (!GameController.Paused)
        {
            x += Hiz;
            gameObject.transform.Translate(Vector2.right * 12 * Time.deltaTime);
            if (transform.position.x > 8.34f) // kameradan uzaklaşınca okları yok et
            {
                Destroy(gameObject);
                Oyun.OyuncuOkSayisi--;

            }
        }
    }

}
