/*
 * Moves this barrel forward each frame while start.state is 1, and when an object whose name
 * starts with "horse Pelvis" enters its trigger, spawns copies of e1 and e2 at its position and
 * removes the barrel.
 */
using UnityEngine;

[System.Serializable]
public class barrel : MonoBehaviour {

	public Transform e1;
	public Transform e2;

	public void Start () {

	}

	public void OnTriggerEnter(Collider o) {

		if(o.transform.name.StartsWith("horse Pelvis")) {

			//change barrel to blast
			Transform blast1 = (Transform)Instantiate(e1, transform.position, Quaternion.identity);
			blast1.active = true;
			
			Transform blast2 = (Transform)Instantiate(e2, transform.position, Quaternion.identity);
			blast2.active = true;
			
			//destroy barrel
			Destroy(gameObject);
		}	
		
	}

	public void Update () {

			//controls barbel speed
			if(start.state == 1) {
				// Multiplying by Time.deltaTime gives 5 units per second along the barrel's local
				// forward axis at any frame rate.
				transform.Translate (Vector3.forward * Time.deltaTime * 5);
			}

 	}
}
