/*
 * Sends the enemy left at hiz through its rigidbody and spawns obj at obj1 every 2.5 s.
 */
using UnityEngine;

public class dusman : MonoBehaviour {

    private Rigidbody fizik;
    public float hiz;
    public GameObject obj;
    public Transform obj1;
    private float time;

   
    
    void Start () {
        
        fizik = GetComponent<Rigidbody> ();
        fizik.velocity = Vector3.left * hiz;
        
    }
    void Update()
    {
        // time starts at 0, so the first shot is fired on the first frame.
        if (Time.time> time)
        {
            time = Time.time + 2.5f;
            Instantiate(obj, obj1.transform.position, obj1.transform.rotation); 
        }
    }

  
  
}
