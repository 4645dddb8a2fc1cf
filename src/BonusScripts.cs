using UnityEngine;

/// <summary>
/// A coin; once the magnet has caught it, it flies toward the player.
/// </summary>
public class BonusScripts : MonoBehaviour
{
    public bool isMagnetized;
    public float speed = 100f;

    void Update()
    {
        if (isMagnetized)
            transform.position = Vector3.MoveTowards(transform.position, Gener.Instance.TargetPlayer.transform.position, speed * Time.deltaTime);
    }
}
