/*
 * When an object named "Bip001" enters this trigger, plays this object's audio and hides its
 * renderer.
 */
using UnityEngine;
using System;

[Serializable]
public class coinpick : MonoBehaviour
{
	public virtual  void  OnTriggerEnter( Collider other  )
	{
		if(other.gameObject.name == "Bip001")
		{
			 audio.Play() ;
			gameObject.renderer.enabled = false ;
		}
	}

	public virtual  void  Start()
	{
	}

	public virtual  void  Update()
	{
	}

}
