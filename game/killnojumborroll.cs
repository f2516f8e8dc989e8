/*
 * Ends the run when a collider named Bip001 enters this trigger, unless soldier is playing its
 * jump or roll1 animation. The player is pushed 1 unit back along z over 0.5 s, the camera and
 * soldier play death clips, and step becomes 2 after two sounds.
 */
using UnityEngine;

using System.Collections;
[System.Serializable]
public class killnojumborroll : MonoBehaviour
	{



	public  Transform soldier;
	public  Transform player;
	public  Transform cam;

	public AudioClip hit;
	public AudioClip man;


	public virtual  IEnumerator  jumpObject ( 
			Transform thisTransform, 
			Vector3 startPos, 
			Vector3 endPos, 
			float time)
	{
		float i = 0;
		float rate= 1/time;
		while (i < 1) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp (startPos, endPos, i);
			yield return null;
		}
	}
	/// <summary>
	/// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, so the waits below
	/// pause only this sequence and not the frame.
	/// </summary>
	public virtual  IEnumerator  OnTriggerEnter ( Collider   o)
	{

		
		Debug.Log("Player   " + o.gameObject.transform.name);
		
		if(o.gameObject.transform.name == "Bip001" && !soldier.animation.IsPlaying("jump") && !soldier.animation.IsPlaying("roll1"))
		{
			
			StartCoroutine_Auto( jumpObject(player,player.transform.position,new Vector3(player.transform.position.x,player.transform.position.y,player.transform.position.z-1),0.5f));
			
			// state 2 stops swipe input, and speed 0 stops the scrolling.
			start.state =2;
			start.speed =0 ;
			cam.transform.animation.Play("death");

			soldier.transform.animation.Play("die");
			audio.PlayOneShot(hit);
			
			
			// These are scaled-time waits, so step is set 0.5 game seconds after the hit.
			yield return new WaitForSeconds (0.25f);
			audio.PlayOneShot(man);
			
			yield return new WaitForSeconds (0.25f);
			start.step=2;
			
			
		}
	}


	
	public virtual  void  Start ()
	{
	}
	
	public virtual  void  Update ()
	{
	}



}
