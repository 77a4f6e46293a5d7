/*
 * Cycles three scene cameras so exactly one is active, starting with the first and moving 0 to 1
 * to 2 and back to 0 on each ChangeCamera call.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    public GameObject[] cameras;

	// Use this for initialization
	void Start () {
        cameras[0].SetActive(true);
        cameras[1].SetActive(false);
        cameras[2].SetActive(false);
    }

    /// <summary>
    /// Checks the cameras in index order, so the lowest active one picks the next, and if none is
    /// active nothing changes.
    /// </summary>
    public void ChangeCamera()
    {
        if(cameras[0].activeSelf)
        {
            cameras[0].SetActive(false);
            cameras[1].SetActive(true);
            cameras[2].SetActive(false);
        } else if (cameras[1].activeSelf)
        {
            cameras[0].SetActive(false);
            cameras[1].SetActive(false);
            cameras[2].SetActive(true);
        } else if (cameras[2].activeSelf)
        {
            cameras[0].SetActive(true);
            cameras[1].SetActive(false);
            cameras[2].SetActive(false);
        }
    }
}
