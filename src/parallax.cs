using UnityEngine;

public class parallax : MonoBehaviour
{
    public float speed;

    private Vector3 startpos;
    // Start is called before the first frame update
    void Start()
    {
        startpos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Translate works in local space by default. Scaling by deltaTime makes speed 2 mean 2
        // units per second at any frame rate.
        transform.Translate(new Vector3(-1, 0, 0) * speed * Time.deltaTime);

        // Only x is checked. Crossing -11.53 snaps the layer back to its start, which makes it
        // loop.
        if (transform.position.x < -11.53f)
        {
            transform.position = startpos;
        }


    }
}
