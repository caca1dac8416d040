/*
 * Gives the rigidbody a one-time velocity of one unit per second along its forward axis.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	private Rigidbody fizik;
	// Use this for initialization
	void Start () {
		 fizik = GetComponent<Rigidbody>();
		fizik.velocity = transform.forward ;
	}
	
}
