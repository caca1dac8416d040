using UnityEngine;

public class raven : MonoBehaviour
{
    public float hiz = 7f;
    private Rigidbody fizik;
    // Start is called before the first frame update
    void Start()
    {
        fizik = GetComponent<Rigidbody>();
        // Velocity is set once along local right, so hiz = 7 gives 7 units per second. Needs a
        // Rigidbody on the object.
        fizik.velocity = transform.right * hiz;
    }
}
