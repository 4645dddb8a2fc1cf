/*
 * Groups two GameObject references in a serializable container that has no behavior of its own.
 */
using UnityEngine;

[System.Serializable]
public class Walls {
	public GameObject clone;
	public GameObject model;
}
