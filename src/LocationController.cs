/*
 * Streams track sectors along the Z axis. Start places `far` randomly chosen sector prefabs 320
 * units apart. While the game menu is Playing, Update spawns another sector when the player nears
 * the newest one. It destroys the oldest once the player is 200 units from it. The way list keeps
 * live pieces in spawn order, so index 0 is the oldest.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocationController : MonoBehaviour {

	public static LocationController Instance;
	public static int lastway;
	private int gens = 0;
	public int far;
	private float ForwardDistance = 0;
	private float BackDistance;
	public Transform targetPlayer;


	public List<Way> way = new List<Way> ();
	public List<Way> sector = new List<Way> ();



	void Awake()
	{
		if (Instance == null)
			Instance = this;
		else
			Destroy (this);
	}

	void Start () {
		for (int i = 0; i < far; i++) {
			int b = Random.Range (0,sector.Count);
			GameObject Clone = Instantiate (sector[b].model, new Vector3 (0, 0, gens * 320), sector[b].model.transform.rotation);
			Way way1 = new Way ();
			way1.clone = Clone;
			way.Add (way1);
			gens += 1;
		}
	}

	void Update () {
		if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Playing)
		{

			ForwardDistance = Vector3.Distance(targetPlayer.position, way[way.Count-1].clone.transform.position);
			BackDistance = Vector3.Distance(targetPlayer.position, way[0].clone.transform.position);


			// With far = 5, a new sector spawns once the newest piece is within 500 units of the
			// player.
			if(ForwardDistance <= far * 100 ) {
				int b = Random.Range (0,sector.Count);
				GameObject Clone = Instantiate (sector[b].model, new Vector3 (0, 0, gens * 320), sector[b].model.transform.rotation);
				Way way1 = new Way ();
				way1.clone = Clone;
				way.Add (way1);
				lastway = gens - far;
				gens += 1;
			}

			if(BackDistance >= 200) {
				Destroy (way[0].clone);
				way.Remove (way[0]);
			}
		}
	}
}
