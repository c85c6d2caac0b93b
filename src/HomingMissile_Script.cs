/*
 * Steers a spawned missile toward the target the weapon script selected. After fuseDelay it plays
 * its launch sound and takes the shared static target. From then on, each physics step holds a
 * constant forward speed and turns a limited angle toward the target. It explodes on contact with
 * anything not tagged "Terrain" and removes itself after 10 s.
 */
using UnityEngine;
using System.Collections;

public class HomingMissile_Script : MonoBehaviour {
    public float missileVelocity;
    public float turn;
    public float fuseDelay;
    public ParticleSystem smokePrefab;
    public AudioClip missileClip;
    public GameObject explosion_Prefab;
    Rigidbody homingMissile;
    Transform target;
    Vector3 targetPos;
    string targetTag;
    public AudioClip clip;	
	
	/// <summary>
	/// Defaults only; values serialized on the prefab replace them.
	/// </summary>
	public HomingMissile_Script(){
	missileVelocity  = 100;
	turn  = 20;
	}

    void Start()
    {
        homingMissile =GetComponent<Transform>().rigidbody;
        targetTag = "target";
        StartCoroutine(Fire());
		
        Invoke("DestroyObject", 10);
			
    }


    public IEnumerator Fire()
    {
        // Until the fuse delay passes, target stays null, so FixedUpdate returns early and leaves
        // the missile's motion to physics.
        yield return new WaitForSeconds(fuseDelay);
        AudioSource.PlayClipAtPoint(missileClip, transform.position);
        target = Helicopter_Weapon_Script.target;
    }
    void FixedUpdate(){
	 	if(target==null||homingMissile==null)return;
		
		// Aims 2 units above the target's pivot.
		targetPos = new Vector3(target.position.x, target.position.y + 2, target.position.z);
        homingMissile.velocity = transform.forward * missileVelocity;
        // get target's rotation
        Quaternion targetRotation = Quaternion.LookRotation(targetPos - transform.position);
        // interpolate toward the target
        homingMissile.MoveRotation(Quaternion.RotateTowards(transform.rotation, targetRotation, turn));
    }
    public void OnCollisionEnter(Collision collision){
	 	
		// The first test is covered by the second, so the missile explodes on anything not tagged
		// "Terrain".
		if(collision.gameObject.tag == targetTag||!collision.gameObject.tag.Equals("Terrain")){
            SmoothFollow TempSmoothFollow = (SmoothFollow)GameObject.Find("main_Camera").GetComponent("SmoothFollow");
            TempSmoothFollow.Shake(.08f);
            AudioSource.PlayClipAtPoint(clip, collision.transform.position);
			Instantiate(explosion_Prefab,collision.collider.transform.position,transform.rotation); 
       		smokePrefab.emissionRate=0;
			Destroy(gameObject);
		}	
	}
	
    
	public IEnumerator PlayAudio()
    {
        GetComponent<Transform>().audio.Play();
        yield return null;
    }
	public void DestroyObject(){
		Destroy(gameObject);
	}
}
