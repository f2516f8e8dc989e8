/*
 * Removes a terrain copy once it falls more than 320 units behind player on z, or when start.state
 * is 0, and decrements mult.copies so mult spawns the next copy.
 */
using UnityEngine;
using System;

[Serializable]
public class killerrain : MonoBehaviour
{
	public Transform player;
	
	public bool once;
	
	public bool o;
	
	public virtual  void  Start()
	{
		o = false;
	}

	public virtual  void  Update()
	{
		if(start.state == 0)
			once = false;
		bool hidden = false;
		if(transform.position.z + 320 < player.transform.position.z)
		{
			// The segment at z 0 is only deactivated, not destroyed; once stops it being counted
			// off twice until start.state is 0 again.
			if((transform.position.z == 0) && !once)
			{
				mult.copies -= 1;
				once = true;
				gameObject.active = false;
				hidden = true;
			}
		}
		if(!hidden && (start.state == 0 || transform.position.z + 320 < player.transform.position.z))
		{
			if(transform.position.z > 0)
			{
				mult.copies -= 1;
				UnityEngine.Object.Destroy( gameObject );
			}
		}
		if(start.state == 0 && transform.position.z > 0)
		{
			mult.copies = 0;
			UnityEngine.Object.Destroy( gameObject );
		}
	}

}
