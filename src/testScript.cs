using UnityEngine;

public class testScript : MonoBehaviour {
    public float force;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Pushes the attached Rigidbody along its forward axis, scaled by force; requires a Rigidbody
    /// on this object.
    /// </summary>
    public void Test()
    {
        Debug.Log("Disparo!");
        GetComponent<Rigidbody>().AddForce(transform.forward*force);
                
    }
}
