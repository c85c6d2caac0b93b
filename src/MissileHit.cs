/*
 * Pushes its rigidbody forward each frame, then on any collision spawns an explosion at the first
 * contact, sets HelicopterAnim.check and destroys itself.
 */
using UnityEngine;

public class MissileHit : MonoBehaviour {
	public GameObject explosion_Prefab;
	public GameObject target;
	void Start(){
 		target=GameObject.Find("mrap_cougar4x4_veh");
	}
	void Update(){ 
		GetComponent<Rigidbody>().AddRelativeForce(0,-0.1f,1000);
	}
	
	 public void OnCollisionEnter(Collision collision){
		Instantiate(explosion_Prefab, collision.contacts[0].point, transform.rotation);
		HelicopterAnim.check = true;
		Destroy(gameObject);
	}
}
