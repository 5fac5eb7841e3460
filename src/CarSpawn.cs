/*
 * Spawns the car prefab at the saved SelectedCar index, using this spawn point's position and
 * rotation.
 */
using UnityEngine;

public class CarSpawn : MonoBehaviour {
public GameObject[] Car;

	void Awake(){ 
	Instantiate(Car[PlayerPrefs.GetInt("SelectedCar")],transform.position, transform.rotation);
	}
}
