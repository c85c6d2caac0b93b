/*
 * Flies the jet toward the F16Pos1 scene marker, steering smoothly, and destroys the jet once it
 * is within 2 units; its AudioSource plays 6 seconds after Start.
 */
using UnityEngine;

public class JetFlyBy : MonoBehaviour
{

	private Transform StartingPos;
	private Transform EndPos;
	private Vector3 TargetPos;
	private Vector3 Destination;
	
	public virtual void Start ()
	{
		StartingPos=GameObject.Find("F16Pos1").transform;
		EndPos=GameObject.Find("F16Pos2").transform;
		Destination=StartingPos.position;
		Invoke("PlaySound",6);
	}
	
	
	public virtual void Update ()
	{
		if(Vector3.Distance(transform.position,StartingPos.position)<2)
		{
			Destination=EndPos.position;
			DestroyGameObject();
			
		}
		else if(Vector3.Distance(transform.position,EndPos.position)<2)
		{
			Destination=StartingPos.position;
		}
			
		var TargetRotation = Quaternion.LookRotation(Destination-transform.position,Vector3.up);
		// At 60 fps this closes about 2.5% of the remaining heading each frame, while position
		// advances up to 450.5 units per second.
		transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, Time.deltaTime *1.5f);	
		transform.position=Vector3.MoveTowards(transform.position,Destination,Time.deltaTime *450.5f);
	}
	
	public virtual void PlaySound ()
	{
		audio.Play();
	}
	
	public virtual void DestroyGameObject ()
	{
		Destroy(gameObject);
	}
		
}
