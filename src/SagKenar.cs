/*
 * Declares a GameController reference field. Start, Update and the 2D trigger handler all have
 * empty bodies.
 */
using UnityEngine;

public class SagKenar : MonoBehaviour
{
    public GameObject GameController;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D col)
    {

    }
}
