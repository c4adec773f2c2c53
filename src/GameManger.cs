/*
 * Holds inspector-assigned arrays of car and bike objects; Start does nothing.
 */
using UnityEngine;

public class GameManger : MonoBehaviour {

	public GameObject[] car;
	public GameObject[] bikeObjects;
	void Start () {
	
	}
}
