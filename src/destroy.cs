/*
 * When an object tagged kursun1 enters this trigger, both objects are destroyed, an explosion
 * spawns at Patlama1, and OyunKontrol gains 100 points.
 */
using UnityEngine;

public class destroy : MonoBehaviour {

	public GameObject Patlama;
    public Transform Patlama1;
	private GameObject Oyunkontrol;
	private OyunKontrol kontrol;
    // Use this for initialization
    void Start()
    {
  // Requires an object tagged Oyunkont carrying OyunKontrol.
  Oyunkontrol = GameObject.FindGameObjectWithTag("Oyunkont");
		kontrol = Oyunkontrol.GetComponent<OyunKontrol>();
    }
   

    private void OnTriggerEnter(Collider col)
    {
        if(col.tag=="kursun1")
		{
			Destroy(col.gameObject);
			Destroy(this.gameObject);
		    // Destroy takes effect at the end of the frame, so Patlama1 can still be read here.
		    Instantiate(Patlama, Patlama1.transform.position, Patlama1.transform.rotation);
			kontrol.ScoreArttir(100);
		}
    }
}
