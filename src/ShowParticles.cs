using UnityEngine;

/// <summary>
/// Holds a particle system reference; no behaviour is wired up yet.
/// </summary>
public class ShowParticles : MonoBehaviour {

    public ParticleSystem particleSystem;
    
	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void ShowParticleEffect()
    {
       
    }
}
