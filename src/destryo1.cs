/*
 * Ends the game when anything tagged kursun, dusman or fireball enters this trigger. Both objects
 * are destroyed, gm spawns at gm1, and OyunKontrol.OyunBitti stops the spawning.
 */
using UnityEngine;

public class destryo1 : MonoBehaviour
{
    public GameObject gm;
    public Transform gm1;
    private GameObject Oyunkontrol;
    private OyunKontrol kontrol;

	void Start () {
        // Looked up once in Start, so an object tagged Oyunkont must exist by then.
        Oyunkontrol = GameObject.FindGameObjectWithTag("Oyunkont");
        kontrol = Oyunkontrol.GetComponent<OyunKontrol>();
    }
	
	void OnTriggerEnter (Collider col) {
        if (col.tag=="kursun" || col.tag =="dusman" || col.tag=="fireball")
        {   
            
            Destroy(col.gameObject);
            Destroy(this.gameObject);
            Instantiate(gm, gm1.transform.position, Quaternion.identity);
            kontrol.OyunBitti();
        }
        
    }
}
