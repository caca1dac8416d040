/*
 * Launches the rigidbody once along its negative local right axis at hiz, 7 by default.
 */
using UnityEngine;

public class tarafsizdusman : MonoBehaviour {
    public float hiz = 7f;
    private Rigidbody fizik;
    // Use this for initialization
    void Start () {
        fizik = GetComponent<Rigidbody>();
        fizik.velocity = transform.right * (-1) * hiz;
	}
};
