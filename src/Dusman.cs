/*
 * Enemy balloon that flies left and moves faster on higher levels. Its position is kept in the x,
 * y and z fields and written back to the transform each frame. A player arrow kills it, and it
 * then falls straight down. On kill it reveals a gold piece through GameController.AltinAc and
 * adds a gold or diamond reward. Leaving past x -15 counts as an escape in
 * GameController.KacanBalonSayisi. From level 4 onward it fires arrows at random.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dusman : MonoBehaviour {

    public GameObject DusmanOkPrefab;
    public GameObject B1;
    public GameObject B2;
    public float Hiz = 5f;
    List<GameObject> Oklar;
    public int MaxOkSayisi = 1;
    public int OkSayisi;
    bool OlduMu;
    float x;
    float y;
    float z;
    int Seviye;
	// Use this for initialization
	void Start () {
        Seviye = PlayerPrefs.GetInt("Seviye");
        // Speed grows by one twentieth per level, so with the default 5 and Seviye 10 it becomes
        // 5.5.
        Hiz = Hiz + ((float)Seviye / 20.0f);
        // Horizontal movement always starts at x 12, which is where GameController spawns enemies.
        x = 12f;
        y = this.gameObject.transform.position.y;
        z = this.gameObject.transform.position.z;
        Oklar = new List<GameObject>();
    }
	// Update is called once per frame
	void Update () {
        if(!GameController.Paused)
        {
            // Passing x -15 removes the enemy and counts one escaped balloon, which GameController
            // turns into lost lives.
            if (this.transform.position.x < -15f)
            {
                Destroy(this.gameObject);
                GameController.KacanBalonSayisi++;
            }
            if(this.transform.position.y < -10f)
            {
                Destroy(this.gameObject);
            }
            // Once killed, the enemy stops moving left and sinks at 5 units per second until it
            // passes y -10.
            if (OlduMu)
            {
                y -= 5.0f * Time.deltaTime;
            }
            else
            { 
                x -= Hiz * Time.deltaTime;
                if (Seviye > 3)
                {
                    OkAt();
                }
            }

            this.gameObject.transform.position = new Vector3(x, y, z);
            
        }


    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Balon")
        {
            // Touching the player's balloon sets its speed to zero, so it stops in place.
            Hiz = 0.0f;
            
        }
        if (coll.gameObject.tag == "OyuncuOk")
        {
            // The guard limits each enemy to one kill. Later arrows touching the falling body are
            // not destroyed or counted.
            if (!OlduMu)
            {
                B1.GetComponent<SpriteRenderer>().enabled = false;
                B2.SetActive(true);
                OlduMu = true;
                Destroy(coll.gameObject);
                // Lowering the live-arrow count frees a slot under GameController.MaxOkSayisi, so
                // the player can shoot again.
                Oyun.OyuncuOkSayisi--;
                GameController.AltinAc();

                // The reward depends on the clone name made from the prefab: the K prefab gives
                // gold and the M prefab gives a diamond.
                if(this.gameObject.name =="DusmanK(Clone)")
                {
                    GameController.Altin += 1;
                }else if(this.gameObject.name == "DusmanM(Clone)")
                {
                    GameController.Elmas += 1;
                }
            }
            
            
        }
        
    }

    private void OkAt()
    {
        // With an integer range of 0 to 99, this check passes about once in a hundred frames.
        if(Random.Range(0,100) == 7)
        {
            // Destroyed arrows compare equal to null in Unity, so pruning them keeps Oklar.Count
            // equal to the number of live arrows.
            Oklar.RemoveAll(ok => ok == null);
            // The enemy fires only after crossing x 4, and only while it has fewer than
            // MaxOkSayisi arrows alive.
            if (this.transform.position.x < 4f && Oklar.Count < MaxOkSayisi)
            {
                GameObject YeniOk = Instantiate(DusmanOkPrefab, new Vector3(this.transform.position.x + 1.89f, this.transform.position.y + 1.2f, this.transform.position.z), Quaternion.identity) as GameObject;
                Oklar.Add(YeniOk);
                OkSayisi++;
            }
        }
        
    }
}
