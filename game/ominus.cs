using UnityEngine;

[System.Serializable]
public class ominus : MonoBehaviour
	{
	public  Transform player;
	
	public virtual  void  Start ()
	{
	}
	
	public virtual  void  Update ()
	{
		// While state is 0 every object is removed at once. Otherwise one is kept until it falls
		// more than 40 behind: player z 100 keeps z 60 and drops z 59.
		if (start.state != 0)
		if (((transform.position.z+40) >= player.position.z))
		{   return ;
		}
		// Runs once per object, since Destroy takes effect at frame end.
		obstacle.rows--;
		Destroy(gameObject);
		
		
	}



}
