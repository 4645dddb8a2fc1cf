/*
 * Receives collision-enter callbacks from physics and takes no action on them.
 */
using UnityEngine;



public class CollisionSc : MonoBehaviour
{
  void OnCollisionEnter (Collision col)
  {
  }
 }
