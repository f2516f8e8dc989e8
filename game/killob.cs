using UnityEngine;
using System;

[Serializable]
public class killob : MonoBehaviour
{
	public Transform player;
	
	public virtual  void  Start()
	{
	}

	public virtual  void  Update()
	{
		// Removed on reset (state 0), or once it is more than 40 units behind the player.
		if(start.state != 0)
		{
			if((transform.position.z + 40) >= player.transform.position.z)
			{
				return ;
			}
		}
		UnityEngine.Object.Destroy( gameObject );
	}

}
