/*
 * Keeps this trigger sphere on the character active at start, and while a timed coroutine enables
 * its collider, marks entering "Bonus"-tagged objects as magnetized.
 */
using UnityEngine;

public class starsMagnet : MonoBehaviour
{

    public Transform Player;
    public Transform Player1;
    public Transform Player2;
    private Transform target;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Bonus"))
        {
            other.gameObject.GetComponent<BonusScripts>().isMagnetized = true;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The target is chosen once here, so later character switches do not move it.
        target = findActiveChar();
    }

    private Transform findActiveChar()
    {
        // The first active transform wins, checked in the order Player, Player1, Player2.
        if (this.Player.gameObject.activeSelf) { return this.Player; }
        if (this.Player1.gameObject.activeSelf) { return this.Player1; }
        if (this.Player2.gameObject.activeSelf) { return this.Player2; }

        return null;
    }

    void FixedUpdate()
    {
        this.gameObject.transform.position = target.position;
    }

    public System.Collections.IEnumerator ActivateMagnet()
    {
        this.gameObject.GetComponent<SphereCollider>().enabled = true;
        // Waits the "MagnetTimer" preference in seconds, or switchCharacter.DEFAULT_BONUSE_TIME if
        // unset, then disables the collider.
        yield return new WaitForSeconds(PlayerPrefs.GetInt("MagnetTimer", switchCharacter.DEFAULT_BONUSE_TIME));
        this.gameObject.GetComponent<SphereCollider>().enabled = false;
    }
}
