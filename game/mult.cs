/*
 * Spawns terrain copies along z. When start.state first becomes 1, it picks t1, t2 or t3 from
 * start.terrainPick. Then, in any frame where copies is below 1, it instantiates that segment at z
 * = tgap and adds 300 to tgap, so the first copy is at 300 and the next at 600. killerrain lowers
 * copies as segments drop behind, which triggers the next spawn.
 */
using UnityEngine;
using System;

[Serializable]
public class mult : MonoBehaviour
{
	[NonSerialized]
	public static int copies;
	
	public bool once;
	
	public int tgap;
	
	public Transform terrain;
	
	public Transform t1;
	
	public Transform t2;
	
	public Transform t3;
	
	public virtual  void  Start()
	{
		once = true;
	}

	public virtual  void  Update()
	{
		if(start.state == 2)
		{
			terrain.active = true;
		}
		if((start.state == 1) && once)
		{
			tgap = 300;
			copies = 0;
			terrain = null;
			t1.active = false;
			t2.active = false;
			t3.active = false;
			// Clearing once makes this setup run a single time per state-1 period; state 0 re-arms
			// it below.
			once = false;
			// start.terrainPick chooses the segment: below 5 t1, below 10 t2, below 15 t3.
			if(start.terrainPick < 5)
			{
				terrain = t1;
			}
			else
			{
				if(start.terrainPick < 10)
				{
					terrain = t2;
				}
				else
				{
					if(start.terrainPick < 15)
					{
						terrain = t3;
					}
				}
			}
			terrain.active = true;
		}
		if(start.state == 0)
		{
			once = true;
		}
		if(copies < 1 && start.state == 1)
		{
			Transform newTerrain = (Transform) UnityEngine.Object.Instantiate(terrain, new Vector3(terrain.transform.position.x, terrain.transform.position.y, tgap), Quaternion.Euler(0, 0, 0));
			newTerrain.active = true;
			tgap += 300;
			copies++;
		}
	}

}
