/*
 * Passes the ball's collisions and trigger hits to the active controller. With one player,
 * out-of-bounds contact and water start SinglePlayer.WaitOB and the hole starts InHole, guarded by
 * SinglePlayer's own flags. Otherwise the same events go to TwoPlayer, guarded by flags this
 * component sets itself. Reset clears those flags and the hole score.
 */
using UnityEngine;

public class ballAttributes : MonoBehaviour {

    public bool isInHole;
    public bool isOB;
    public bool isStartedHole;
    public bool isFinishedHole;

    public int holeScore;
    public int totalScore;

    public SinglePlayer singlePlayer;
    public TwoPlayer twoPlayer;

    public Menu menu;


    // Use this for initialization
    void Start () {

    }

    public void OnCollisionEnter(Collision collision)
    {
        if(menu.players == 1)
        {
            if (collision.gameObject.tag == "OB" && !singlePlayer.isOB)
            {
                StartCoroutine(singlePlayer.WaitOB(3f));
            }
        }
        else
        {
            if (collision.gameObject.tag == "OB" && !isOB)
            {
                isOB = true;
                StartCoroutine(twoPlayer.WaitOB(3f));
            }
        }

    }

    public void OnTriggerEnter(Collider other) 
    {
        if(menu.players == 1)
        {
            if (other.gameObject.tag == "Hole" && !singlePlayer.isInHole)
            {
                StartCoroutine(singlePlayer.InHole(4f));
            }

            if (other.gameObject.tag == "Water" && !singlePlayer.isOB)
            {
                // Water raises drag so the ball slows during the shorter two-second wait before it
                // is put back.
                GetComponent<Rigidbody>().drag = 4.5f;
                GetComponent<Rigidbody>().angularDrag = 1.5f;
                singlePlayer.audioSource.PlayOneShot(singlePlayer.splashSound, 1f);
                StartCoroutine(singlePlayer.WaitOB(2f));
            }
        } else
        {
            // In two-player mode these flags are set before the coroutine starts, so another hole
            // trigger is ignored until Reset.
            if (other.gameObject.tag == "Hole" && !isInHole)
            {
                isInHole = true;
                isFinishedHole = true;
                StartCoroutine(twoPlayer.InHole(.5f));
            }

            if (other.gameObject.tag == "Water" && !isOB)
            {
                isOB = true;
                GetComponent<Rigidbody>().drag = 4.5f;
                GetComponent<Rigidbody>().angularDrag = 1.5f;
                twoPlayer.audioSource.PlayOneShot(twoPlayer.splashSound, 1f);
                StartCoroutine(twoPlayer.WaitOB(.5f));
            }
        }


    }

    public void Reset()
    {
        isInHole = false;
        isOB = false;
        isStartedHole = false;
        isFinishedHole = false;
        holeScore = 0;
    }
}
