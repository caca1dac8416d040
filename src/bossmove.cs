using UnityEngine;

/// <summary>
/// Scales the position every frame instead of adding to it.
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
		// Multiplying by a factor below one pulls the object toward the world origin each frame.
		transform.position = transform.position * hiz;
	}
}
