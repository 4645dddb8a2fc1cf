/*
 * Holds two GameObject references and an integer count, marked serializable so Unity can store
 * them.
 */
using UnityEngine;

[System.Serializable]
public class Coins {
	public GameObject clone;
	public GameObject model;
	public int coins;
}
