using UnityEngine;

/// <summary>
/// Orbits the target around the world up axis at rotateSpeed degrees per second while facing it.
/// </summary>
public class RotateCamera : MonoBehaviour {

    public Transform target;
    public float rotateSpeed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(target);
        transform.RotateAround(target.transform.position, Vector3.up, rotateSpeed * Time.deltaTime);
      
    }
}
