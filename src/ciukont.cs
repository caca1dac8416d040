/*
 * Launches the rigidbody once, along its local up axis at hiz.
 */
using UnityEngine;

public class ciukont : MonoBehaviour {

    private Rigidbody fizik;
    public float hiz;
	// Use this for initialization
	void Start () {
        fizik = GetComponent<Rigidbody>();
        fizik.velocity = transform.up * hiz;
	}
	
	
}
