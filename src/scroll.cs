/*
 * Scrolls the material's main texture horizontally by setting its offset from elapsed time.
 */
using UnityEngine;

public class scroll :MonoBehaviour {

    public float scrollhiz = 0.1f;
    private MeshRenderer meshrend;
    private float x_Scroll;
    

    private void Awake()
    {
        meshrend = GetComponent<MeshRenderer>();
    }
   
	
	
	
	void Update () {
        Scroll();
    }

    void Scroll()
    {
        // The offset grows with Time.time: with scrollhiz 0.1 it reaches 1, one full texture
        // width, after 10 s.
        x_Scroll = Time.time * scrollhiz;
        Vector2 scroll = new Vector2(x_Scroll, 0);
        // sharedMaterial changes every renderer that uses this material.
        meshrend.sharedMaterial.SetTextureOffset("_MainTex", scroll);
    }
}
