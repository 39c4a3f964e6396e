using UnityEngine;

/// <summary>
/// Spins the assigned object by 10 degrees on each axis every frame.
/// </summary>
public class rotationParticles : MonoBehaviour {
    public GameObject particles;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        particles.transform.Rotate(new Vector3(10, 10, 10));
    }
}
