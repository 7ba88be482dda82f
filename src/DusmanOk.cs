/*
 * Enemy arrow that slides left at 12 units per second while the game is not paused, and destroys
 * itself after passing x -15.
 */
using UnityEngine;

public class DusmanOk : MonoBehaviour {

	public float Hiz = 0.2f;
    float x;
    float y;
    float z;
	// Use this for initialization
	void Start () {
        x = this.gameObject.transform.position.x;
        y = this.gameObject.transform.position.y;
        z = this.gameObject.transform.position.z;
		
	}
	
	// Update is called once per frame
	void Update () {
        if (!GameController.Paused)
        {
            x -= Hiz;
            this.gameObject.transform.Translate(Vector2.left * 12f * Time.deltaTime);
            if (transform.position.x < -15f)
            {
                Destroy(gameObject);
            }
        }
	}
}
