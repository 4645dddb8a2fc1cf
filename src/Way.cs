/*
 * Groups two GameObject references; being serializable lets Unity save them and edit them in the
 * Inspector.
 */
using UnityEngine;

[System.Serializable]
public class Way {
	public GameObject clone;
	public GameObject model;
	
}
