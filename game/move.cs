/*
 * Moves this object along its local forward axis, 5 units per second.
 */
using UnityEngine;

[System.Serializable]
public class move : MonoBehaviour
	{
	
	public virtual  void  Start ()
	{
	}
	
	public virtual  void  Update ()
	{
		
		
		transform.Translate (Vector3.forward*Time.deltaTime*5);
		
	}



}
