/*
 * An enemy round fired at the object tagged "Player", launched with one forward impulse. It
 * removes itself after 1 s or on its first collision, spawning one explosion.
 */
using UnityEngine;

public class Rifle_Bullet_Script : MonoBehaviour {
    public GameObject explosion_Prefab;
    Vector3 Destination;
    bool Exploded = false;
    public void Start(){
        Exploded = false;
        Destination = GameObject.FindGameObjectWithTag("Player").transform.position;
        // Scaling its own position by a random 0.98–1.03 shifts the aim direction, which gives
        // shots some spread.
        Quaternion lookRotation = Quaternion.LookRotation(Destination - transform.position*Random.Range(0.98f,1.03f), Vector3.up);
        transform.rotation=lookRotation;
     transform.rigidbody.AddRelativeForce(Vector3.forward*5000);
        Invoke("DestroyObject", 1f);
    }
	
	 public void OnCollisionEnter(Collision collision){
        foreach (ContactPoint contact in collision.contacts)
		 {
           
		   // A collision can report several contacts; the flag keeps it to a single explosion.
		   if(!Exploded)
		   {
		      Exploded=true;
            Instantiate(explosion_Prefab, contact.point, transform.rotation);
		    }
            Destroy(gameObject);
		  }
		
	}
	 public void DestroyObject(){
		Destroy(gameObject);
	}
}
