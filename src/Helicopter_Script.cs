/*
 * Flies the player's craft by writing its position and rotation directly in each physics step,
 * with no forces. A ground check lifts it. The keyboard's vertical axis, the static moveForward
 * and moveBackward flags and the vertical slider push it along world z, and both sliders set a
 * target rotation that it turns toward. OnGUI draws the two sliders and stores their values, which
 * the next FixedUpdate reads. Update keeps one TouchTracker per finger from Began until Ended or
 * Canceled.
 */
using UnityEngine;

[System.Serializable()]
public class Helicopter_Script: MonoBehaviour {
	public GameObject main_Rotor_GameObject ;
	public GameObject tail_Rotor_GameObject ;
	
	public float max_Rotor_Force = 22241.107f ;
	[System.NonSerialized()]
	public static float max_Rotor_Velocity = 7200 ;
	private float rotor_Velocity ;
	private float rotor_Rotation ;
	
	[System.NonSerialized()]
	public static bool main_Rotor_Active = true;
	[System.NonSerialized()]
	public static bool tail_Rotor_Active = true;
	[System.NonSerialized()]
	public static bool moveForward ;
	[System.NonSerialized()]
	public static bool moveBackward ;
	private System.Collections.Generic.Dictionary<int , TouchTracker> touchTrackers = new System.Collections.Generic.Dictionary<int , TouchTracker>() ;

	public float max_tail_Rotor_Force = 15000 ;
	public float max_Tail_Rotor_Velocity = 2200 ;
	private float tail_Rotor_Velocity ;
	private float tail_Rotor_Rotation ;
		
	public float forward_Rotor_Torque_Multiplier = 0.5f ; 
	public float sideways_Rotor_Torque_Multiplier = 0.5f ;
	
	public int w , h  ;
	public float HSliderValue , VSliderValue ;
	public Quaternion to ;
	public virtual void Start () {
		w = Screen.width ;
		h = Screen.height ;
	}
	public virtual void FixedUpdate () {
		RaycastHit hit ;
		// Each Lerp by Time.deltaTime moves a fraction of the offset. At 0.02 s the craft rises 5
		// × 0.02 = 0.1 per step while something lies within 30 below the point one unit under it.
		if(Physics.Raycast(transform.position - Vector3.up  , -Vector3.up , out hit  ) && hit.distance <= 30)
			transform.position = Vector3.Lerp(transform.position , transform.position +  ( Vector3.up * 5), Time.deltaTime) ;
		if(Input.GetAxis("Vertical") != 0)
		{
			print("vertical");
			transform.position = Vector3.Slerp(transform.position , transform.position + ( Vector3.forward * Input.GetAxis("Vertical")*15), Time.deltaTime) ;
		}
		if(moveForward)
			transform.position = Vector3.Lerp(transform.position , transform.position + ( Vector3.forward * 15 ), Time.deltaTime) ;
		if(moveBackward)
			transform.position = Vector3.Lerp(transform.position , transform.position - ( Vector3.forward * 15 ), Time.deltaTime) ;
		// A VSliderValue of -1 gives a step of 10 × 0.02 = 0.2 toward +z. The slider runs from -1
		// to 1.
		transform.position = Vector3.Lerp(transform.position , transform.position + ( Vector3.forward * VSliderValue * -10 )  , Time.deltaTime ) ;
		to = Quaternion.Euler(transform.rotation.x + VSliderValue*(-15) , transform.rotation.y + HSliderValue*(-350), transform.rotation.z +HSliderValue*(-15)) ;
		transform.rotation =	Quaternion.Lerp(transform.rotation , to,  Time.deltaTime*0.5f )  ;
	}
	public virtual void Update () {
		foreach(Touch touch in Input.touches)
		{
			// A new Began replaces any tracker for that finger, and the other phases of untracked
			// fingers are ignored.
			if(touch.phase == TouchPhase.Began)
				touchTrackers[touch.fingerId] = new TouchTracker(touch , transform) ;
			else if(touchTrackers.ContainsKey(touch.fingerId))
			{
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					touchTrackers[touch.fingerId].End() ;
					touchTrackers.Remove(touch.fingerId) ;
				}
				else
					touchTrackers[touch.fingerId].Update(touch) ;
			}
		}
	}
	public virtual void OnGUI () {
		HSliderValue = GUI.HorizontalSlider(new Rect(w*0.1f , h*0.9f  , w*0.8f , h*0.1f  ) , HSliderValue , -1 , 1 ) ;
		VSliderValue = GUI.VerticalSlider(new Rect(w*0.9f ,  h*0.1f ,w*0.1f ,h*0.8f  ) , VSliderValue , -1 ,1 ) ;
	}
	public virtual void Main () {
	}
}
