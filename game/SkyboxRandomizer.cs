using UnityEngine;
using System;

public class SkyboxRandomizer : MonoBehaviour {
	//the 2 materials for the skybox
	public Material SkyboxMaterialOne;
	public Material SkyboxMaterialTwo;

	//everything below is part of the skybox function
	void Update () {
		//only if the game is running a session or is in the menu screen
		if(start.step == 0) {
			// Runs every frame while start.step is 0, so the material can change each frame rather
			// than once per session.
			GameObject go = Camera.main.gameObject;
			Skybox sky = go.GetComponent<Skybox>();
			if(sky == null) {
				// Adds a Skybox to the main camera when none exists, so later frames reuse it.
				sky = go.AddComponent<Skybox>();
			}
            //picks a value from 1 to 4; only 1 selects the first material
            //just switches between different possible skyboxes
			int rnd = UnityEngine.Random.Range(1,5);
			// Range(1,5) excludes 5, giving 1 to 4; first material about 25 percent.
			if(rnd == 1) {
				sky.material = SkyboxMaterialOne;
			}else{
				sky.material = SkyboxMaterialTwo;
            }
		}
	}
}
