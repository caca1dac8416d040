using UnityEngine;

/// <summary>
/// Start runs once, at spawn time.
/// </summary>
public class dusmanmove : MonoBehaviour {

    public GameObject fireball;
    public GameObject ship;
    Vector3 atesnokta = new Vector3(13, 4, 10);
    Vector3 sf;
    // Use this for initialization
    void Start () {
        // Only an object that spawns 3 s or more into the game sends a fireball.
        if (Time.time >= 3)
        {
            Instantiate(fireball, atesnokta, Quaternion.identity);
        }

    }

    // Update is called once per frame
    void Update()
    {

       


    }



}
