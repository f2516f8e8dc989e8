/*
 * Waits for an object whose name starts with "Bone001" to enter its trigger, then hides shark,
 * spawns activated copies of e1 and e2 at its own position, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class blast : MonoBehaviour {

	//properties 
	
	public Transform shark;
	public Transform e1;
	public Transform e2;

	public void Start () {

	}

 	public void OnTriggerEnter(Collider o) {

 		// Any other collider is ignored, so the blast stays in place until a matching bone touches
 		// it.
 		if(o.transform.name.StartsWith("Bone001")) {
 		
 		//disable shark
 		shark.active = false;
 		
 	
		
		//undisable barrelbreak
		Transform obj1 = (Transform)Instantiate(e1, transform.position, Quaternion.identity);
		obj1.active = true;
		
		//undisable barrelsplash
		Transform obj2 = (Transform)Instantiate(e2, transform.position, Quaternion.identity);
		obj2.active = true;
		
		//destroy blast
		Destroy(gameObject);
		
	}
	
	}

}
