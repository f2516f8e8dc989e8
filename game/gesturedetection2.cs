using UnityEngine;

using System.Collections;
/// <summary>
/// Reads one-finger swipes and turns them into an action for this transform: left or right changes
/// lane, up plays the dive and down plays the duck.
/// </summary>
[System.Serializable]
public class gesturedetection2 : MonoBehaviour
	{
	public float startTime;

	public Vector2 startPos;
	public float minSwipeDist= 50;
	public float maxSwipeTime = 20000;
	public float minSwipeTime = 0;
	public float comfortZoneVerticalSwipe=50;
	public float comfortZoneHorizontalSwipe=250;
	public float  minSwipeDistance=50;
	/// <summary>
	/// Lane offset from the centre. The lane &gt;= 0 and lane &lt;= 0 guards in Update keep it within
	/// -1..1, which gives three lanes 12 units apart.
	/// </summary>
	static public int lane;
	public  Transform mummy;
	public  Transform cam;
	public Transform whale;
	public bool moving;
	public AudioClip jumb;

	/// <summary>
	/// Slides 12 units sideways over 0.1 s and steps lane. Callers must check the lane bounds before
	/// calling.
	/// </summary>
	public virtual  void  updateSwipe ( 
				bool right)
	{
		if ( right == true ) {
			
			lane ++;
			StartCoroutine_Auto( jumpObject (this.transform,transform.position,new Vector3(transform.position.x+12,transform.position.y,transform.position.z),0.1f));
	
		
			}else{
			lane--;
			StartCoroutine_Auto(	jumpObject (this.transform,transform.position,new Vector3(transform.position.x-12,transform.position.y,transform.position.z),0.1f));}
	
	}

	/// <summary>
	/// Lerp clamps i, so the last frame lands exactly on endPos. time must be above zero. This uses
	/// scaled deltaTime, so slow motion also slows the slide.
	/// </summary>
	public virtual  IEnumerator  jumpObject ( 
			Transform thisTransform, 
			Vector3 startPos, 
			Vector3 endPos, 
			float time)
	{
		float i= 0;
		float rate= 1/time;
		while (i < 1) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp (startPos, endPos, i);
			yield return null;
		}
	}

	
	public virtual  void  Start ()
	{
		
		mummy.transform.animation["fastswim2"].speed = 2;

		mummy.transform.animation.Play("fastswim2");



		// These two lines overwrite any Inspector values for the zones.
		comfortZoneVerticalSwipe =50;
		comfortZoneHorizontalSwipe =250;
	
	}
	
	public virtual  IEnumerator  playJumpSound ()
	{
		
		
		
		// This is scaled time, so at timeScale 0.2 the wait lasts 9 s of real time.
		yield return new WaitForSeconds (1.8f);

		audio.PlayOneShot(jumb);
		
		
	}
	
	
	public virtual  IEnumerator  resetTimeScale ()
	{
		// At timeScale 0.2 this 2 s wait lasts 10 s of real time.
		yield return new WaitForSeconds (2);
		Time.timeScale =1;
		
	}



	public virtual  void  Update ()
	{  
		// Outside a run (state 0) the lane offset recentres. Touches are read only while state is 1,
		// so a kill script setting state to 2 ends control.
		if (start.state == 0)
		lane = 0;
		if ((Input.touchCount >0)  && (start.state ==1))		
		{   
			
			
			Touch touch= Input.touches[0];


			
			switch (touch.phase) {
				
			case TouchPhase.Began:
				// moving is cleared only when a touch begins, so each touch triggers at most one
				// action. Every check under Ended tests it.
				moving = false;
				startPos = touch.position;
				break;
			case TouchPhase.Ended:
				float swipeDistance = (touch.position - startPos).magnitude;
				
				
				
				// Up swipe: less than 50 px of sideways drift and more than 50 px long.
				if (Mathf.Abs(touch.position.x - startPos.x) < comfortZoneVerticalSwipe)

					if (swipeDistance > minSwipeDistance)

						if (Mathf.Sign(touch.position.y - startPos.y) > 0 && !moving
						    && !transform.animation.IsPlaying("dive"))
							
						{ StartCoroutine_Auto( playJumpSound ());
							// The int overload excludes 100, so 10 of 100 values pass, a 10%
							// chance of slow motion.
							if (Random.Range(0,100)<10)
							{ Time.timeScale=0.2f;
								                 cam.animation.Play("chut");
                                                 StartCoroutine_Auto( resetTimeScale());}
							moving = true;
						transform.animation.Play("dive");}


				// Down swipe: same limits, with y decreasing.
				if (Mathf.Abs(touch.position.x - startPos.x) < comfortZoneVerticalSwipe)
					

					if (swipeDistance > minSwipeDistance)
						
						if (Mathf.Sign(touch.position.y - startPos.y) < 0 && !moving
						    && !transform.animation.IsPlaying("down"))


			{
				moving=true;transform.animation.Play("down");
							}
				// Left is allowed from the centre or right lane (lane 0 to -1, or 1 to 0). Vertical
				// drift must stay under 250 px.
				if(lane >= 0)
					if (Mathf.Abs(touch.position.y - startPos.y) < comfortZoneHorizontalSwipe
						
						)

					if (swipeDistance > minSwipeDistance)
						
						if (Mathf.Sign(touch.position.x - startPos.x) < 0 && !moving)

				{Debug.Log("state   "+start.state);moving = true;
					updateSwipe(false);}
				// Right is allowed from the centre or left lane, mirroring the left check.
				if(lane <= 0)
					if (Mathf.Abs(touch.position.y - startPos.y) < comfortZoneHorizontalSwipe
						
						)
					
					if (swipeDistance > minSwipeDistance)
						
						if (Mathf.Sign(touch.position.x - startPos.x) > 0 && !moving)
						
					{Debug.Log("state   "+start.state);moving = true;
						updateSwipe(true);}

				break;
				
				

			}
		}
	}



	
}
