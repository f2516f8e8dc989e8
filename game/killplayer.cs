using UnityEngine;

[System.Serializable]
public class killplayer : MonoBehaviour
	{
	public  Transform cam;
	public  Transform whale;
	public  Transform bwhale;

	public virtual  void  OnTriggerEnter ( Collider   o)
	{
		
		
		// Any collider whose name starts with "ob" ends the run.
		if(o.gameObject.transform.name.StartsWith("ob"))
		{
			audio.Play();
			whale.transform.animation.Stop();
			bwhale.transform.animation.Play("die");
			
			
			
			
			// Unlike the soldier kills, step is set at once with no delay.
			start.state =2;
			start.speed =0 ;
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
