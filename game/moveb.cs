/*
 * Moves this object along its local back axis, 5 units per second.
 */
using UnityEngine;

[System.Serializable]
public class moveb : MonoBehaviour
	{
	
	public virtual  void  Start ()
	{
	}
	
	public virtual  void  Update ()
	{
		
		
		transform.Translate (Vector3.back*Time.deltaTime*5);
		
	}



}
