/*
 * Moves the object left at speed units per second and snaps it back to its start position once x
 * drops below -26.77247.
 */
using UnityEngine;

public class bgsc : MonoBehaviour {

    public float speed;
    private Vector3 startpos;
    // Use this for initialization
    void Start()
    {
        startpos = transform.position;
    }

   
    void Update()
    {
        transform.Translate(new Vector3(-1, 0, 0) * speed * Time.deltaTime);
        if (transform.position.x < -26.77247f)
        {
            transform.position = startpos;
        }

      

    }
}
