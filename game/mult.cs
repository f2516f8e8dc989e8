using UnityEngine;
using System;

[Serializable]
public class mult : MonoBehaviour
{
	/// <summary>
	/// Count of live copies. A new copy is spawned only when removals bring it below 1.
	/// </summary>
	[NonSerialized]
	public static int tn;
	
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
		if(start.pos == 2)
		{
			terrain.active = true;
		}
		if((start.pos == 1) && once)
		{
			tgap = 300;
			tn = 0;
			terrain = null;
			t1.active = false;
			t2.active = false;
			t3.active = false;
			once = false;
			// start.t picks the segment: below 5 t1, below 10 t2, below 15 t3.
			if(start.t < 5)
			{
				terrain = t1;
			}
			else
			{
				if(start.t < 10)
				{
					terrain = t2;
				}
				else
				{
					if(start.t < 15)
					{
						terrain = t3;
					}
				}
			}
			terrain.active = true;
		}
		if(start.pos == 0)
		{
			once = true;
		}
		if(tn < 1 && start.pos == 1)
		{
			// Copies keep the template's x and y; z steps 300, 600, 900.
			Transform newter = (Transform) UnityEngine.Object.Instantiate(terrain, new Vector3(terrain.transform.position.x, terrain.transform.position.y, tgap), Quaternion.Euler(0, 0, 0));
			newter.active = true;
			tgap += 300;
			tn++;
		}
	}

}
