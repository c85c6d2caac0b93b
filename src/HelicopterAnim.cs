/*
 * Scripted helicopter flight for a cutscene: each frame the object turns and moves toward a
 * waypoint, advancing from Pos1 to Pos2 to Pos3 to Pos4 once it is within 2 units of the current
 * one. Reaching Pos3 launches the two rocket objects and fades the title in over 7 seconds. When
 * that fade completes, the main menu scene loads.
 */
using UnityEngine;
using System.Collections;

public class HelicopterAnim : MonoBehaviour
{
	
	public GameObject Pos1;
	public GameObject Pos2;
	public GameObject Pos3;
	public GameObject Pos4;
	public Transform MainRotor, TailRotor;
	public GameObject RocketPrefabR;
	public GameObject RocketPrefabL;
	public Transform RightWeapon;
	public Transform LeftWeapon;
	public Transform Target;
	public GUIStyle Title;
	public LTRect Titrect;
	[System.NonSerialized]
	public static bool check=false;
	
	public virtual void Start ()
	{
		check = false;
		// Box centred on screen at 10% of its size, since 0.45 + 0.05 = 0.5; tween then fades it
		// to zero alpha over 1 second.
		Titrect=new LTRect(Screen.width*0.45f,Screen.height*0.45f,Screen.width*0.1f,Screen.height*0.1f);
		tween();
		Title.fontSize=AppLevelData.GetFontSize(12);
		Target=Pos1.transform;
	}
	
	public virtual void OnGUI ()
	{
		if(check){
			GUI.Label(Titrect.rect,"Gunship AirStrike",Title);
		}
	}
	
	public virtual void tween ()
	{
		LeanTween.alpha(Titrect,0,1f).setEase(LeanTweenType.easeOutQuad);
	}
	
	
	public virtual void Update ()
	{
		MainRotor.Rotate(Vector3.up *20);
		if(Vector3.Distance(transform.position,Pos1.transform.position)<2)
		{
			Target=Pos2.transform;
		}
		else if(Vector3.Distance(transform.position,Pos2.transform.position)<2)
		{
			Target=Pos3.transform;
		}
		else if(Vector3.Distance(transform.position,Pos3.transform.position)<2)
		{
		 	Target=Pos4.transform;
		 	StartCoroutine(FireRockets());
		 	// Fades the title back to full alpha over 7 seconds; its completion callback loads
		 	// MainMenu.
		 	LTDescr Titledescr=LeanTween.alpha(Titrect,1f,7f).setEase(LeanTweenType.easeInCirc);
			Titledescr.setOnComplete(LoadMainMenu).setEase(LeanTweenType.easeOutQuad);
		}
		
		var Pos = Target.position;
		var TargetRotation = Quaternion.LookRotation(Pos-transform.position,Vector3.up);
		
		// The turn closes a fraction of the gap each frame: at 60 fps about 0.5% of the remaining
		// angle. Position advances up to 915.5 units per second.
		transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotation, Time.deltaTime *0.3f);
		transform.position=Vector3.MoveTowards(transform.position,Target.position,Time.deltaTime *915.5f);
	}
	
	public virtual void LoadMainMenu ()
	{
		Application.LoadLevel("MainMenu");
	}
	
	public virtual IEnumerator FireRockets ()
	{
		    
		    
		    // Rocket objects are moved to the weapon mounts before activation, so they appear at
		    // the mounts.
		    RocketPrefabR.transform.position=RightWeapon.position;
			RocketPrefabL.transform.position=LeftWeapon.position;
		    RocketPrefabR.SetActive(true);
			// The left rocket activates one second after the right one.
			yield return(new WaitForSeconds(1));
			RocketPrefabL.SetActive(true);
		    
		    
	}
		
}
