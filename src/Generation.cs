/*
 * Builds an endless track by spawning random sector prefabs 50 units apart along Z ahead of a
 * moving object, and destroys pieces once the object has passed them. Start places the first five
 * pieces. Update moves the object forward, appends a piece whenever the last one is within 50
 * units, and raises the speed by 0.04 for each new piece.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class Generation : MonoBehaviour {
	public float BackDistance;
	public float ForwardDistance;
	public float boost;
	public float vel;
	public float accel;
	public float time;
	public int gens;
	public int far;
	public bool a;
	public bool d;
	public static bool jump = false;

	public List<Way> way = new List<Way>();
	public static int lastway;
	private Vector2 StartPos;

	public List<Way> sector = new List<Way>();
	public List<Walls> wall = new List<Walls>();
	public List<Walls> wlarray = new List<Walls>();
	public List<Coins> coin = new List<Coins>();
	public List<Coins> cnarray = new List<Coins>();

	public bool diedanim = true;

	public Vector3 lp;
	public Vector3 sp;
	public float MinSwipeDistY= 30;
	public float MinSwipeDistX = 20;

	void Start() {
		far = 5;
		boost = 1;
		vel = 0f;
		accel = 9.8f;
		jump = false;
		for (int i = 0; i < far; i++) {
			var index = UnityEngine.Random.Range(0, sector.Count);
			// Piece n sits at z = n * 50, so with gens starting at 0 the first five land at 0, 50,
			// 100, 150 and 200. With an empty sector list, Random.Range returns 0 and indexing
			// sector throws.
			var clone = Instantiate(sector[index].model, new Vector3(0, 0, gens*50), sector[index].model.transform.rotation);
			Way piece = new Way();
			piece.clone = clone;
			way.Add(piece);
			gens++;
		}
	}
	

	// Update is called once per frame
	void Update () {
		// Moves 0.8 * time * boost local units per frame, without scaling by frame time.
		transform.Translate(new Vector3(0, 0, 0.8f * time * boost));
		ForwardDistance = Vector3.Distance (transform.position, way [way.Count-1].clone.transform.position);
		BackDistance = transform.position.z - way [0].clone.transform.position.z;
		if(ForwardDistance <= far*10){
			var index = UnityEngine.Random.Range(0, sector.Count);

			var clone = Instantiate(sector[index].model, new Vector3(0, 0, gens*50), sector[index].model.transform.rotation);

			Way piece = new Way();
			piece.clone = clone;
			way.Add(piece);
			// lastway is the index of the piece five places behind the one just added.
			lastway = gens - far;
			gens++;
			boost = boost + 0.04f;
		}
		// At most one old piece is destroyed per frame, once it lies 16 units or more behind; way
		// must never become empty or way[0] and way[Count-1] throw.
		if(BackDistance >= 16){
			Destroy(way[0].clone);
			way.Remove(way[0]);
		}
	}
	

}
