using UnityEngine;

/// <summary>
/// Moves the object left by hiz every frame.
/// </summary>
public class bossmove : MonoBehaviour {
	public float hiz = 0.0000003f;
	private Rigidbody fizik;
	// Use this for initialization
	void Start () {
		fizik = GetComponent<Rigidbody> ();
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = transform.position + Vector3.left * hiz;
	}
}
