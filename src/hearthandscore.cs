using UnityEngine;
using UnityEngine.UI;  

/// <summary>
/// Holds no logic of its own.
/// </summary>
public class hearthandscore : MonoBehaviour {

    
    
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
