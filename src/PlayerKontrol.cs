/*
 * Moves the player through its rigidbody from the input axes, keeps it inside the minX..maxX and
 * minY..maxY box, and fires ciu from ciuloc while Fire1 is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PlayerKontrol: MonoBehaviour {

    private Rigidbody fizik;
    public float karakterhiz = 10f;
    float horizontal, vertical;
    Vector3 vkt;

    public float minX, maxX, minY, maxY;

    public GameObject ciu;
    public Transform ciuloc;
    float ates;
    
	// Use this for initialization
	void Start () {
        fizik = GetComponent<Rigidbody>();
       
        
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetButton("Fire1") && Time.time> ates) 
        {
            // ates holds the earliest time of the next shot. A shot at t = 3.0 allows the next one
            // at t = 3.4.
            ates = Time.time + 0.4f;
            Instantiate(ciu, ciuloc.position, ciu.transform.rotation);
        }
        
        }

    private void FixedUpdate()
    {
        horizontal = Input.GetAxis("Horizontal");
        vertical = Input.GetAxis("Vertical");
        vkt = new Vector3(horizontal, vertical, 0);
        // Each axis is in -1..1, so holding a diagonal gives speed up to about 1.41 times
        // karakterhiz.
        fizik.velocity = vkt * karakterhiz;
        
        
        // The clamp runs after the velocity is set and keeps z as it is.
        fizik.position = new Vector3(Mathf.Clamp(fizik.position.x, minX, maxX), Mathf.Clamp(fizik.position.y, minY, maxY), fizik.position.z);
    }
}
