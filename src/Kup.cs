/*
 * Spins its object at 15, 30 and 45 degrees per second about X, Y and Z. While exactly one finger
 * drags, it adds the drag's horizontal pixel change as extra Y rotation.
 */
using UnityEngine;

public class Kup : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by Time.deltaTime makes the spin independent of frame rate.
        gameObject.transform.Rotate(new Vector3(15, 30, 45) * Time.deltaTime);

        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Moved)
            {
                Debug.Log("donme");
                gameObject.transform.Rotate(0, touch.deltaPosition.x, 0);
            }

        }

    }
}
