/*
 * Fires a rocket on a ballistic arc to the weapon script's crosshair point. Successive rockets
 * alternate a 2-unit offset to the right or left through a shared static. The rocket explodes once
 * on impact, pushing every rigidbody within 15 units and flagging any hit soldiers as destroyed.
 */
using UnityEngine;

public class RocketProjectile : MonoBehaviour {
	public GameObject explosion_Prefab;
    float TimeToTarget;
    Vector3 targetPos;
    Animator animator;
    bool exploded=false;
    public RocketProjectile()
    {
        TimeToTarget = 1;
    }
    void Start()
    {
        Helicopter_Weapon_Script DataInstance =(Helicopter_Weapon_Script)GameObject.FindGameObjectWithTag("Player").GetComponent("Helicopter_Weapon_Script");
        targetPos = DataInstance.CrossHairTargetPos;
        // A pair fired together gets offsets of +2 and -2 units, so the rockets land 4 units
        // apart.
        if (AppLevelData.RocketPosRight == 1)
        { 
         AppLevelData.RocketPosRight=0;
         targetPos += Vector3.right * 2;
        }
        else
        {
        AppLevelData.RocketPosRight=1;
         targetPos -= Vector3.right * 2;
        }
        float DistToTarget=Vector3.Distance(targetPos, transform.position);
        // Rockets aimed at points closer than 300 units arrive in 0.4 s instead of 1 s.
        if (DistToTarget < 300)
            TimeToTarget = 0.4f;
        Vector3 velocity = calculateBestThrowSpeed(transform.position, targetPos, TimeToTarget);
        // VelocityChange sets this launch velocity regardless of the rocket's mass.
        GetComponent<Rigidbody>().AddForce(velocity, ForceMode.VelocityChange);
        Invoke("DestroyObject",5f);
    }

    /// <summary>
    /// Solves projectile motion for a fixed flight time: horizontal speed is distance over time,
    /// and vertical speed adds half of gravity times time to cover the drop. For a target 100 units
    /// away on level ground with t = 1 and gravity 9.81, this gives 100 horizontally and 4.905
    /// upward.
    /// </summary>
    public Vector3 calculateBestThrowSpeed(Vector3 origin, Vector3 target, float timeToTarget)
    {
        Vector3 toTarget = target - origin;
        Vector3 toTargetXZ = toTarget;
        toTargetXZ.y = 0;

        float y = toTarget.y;
        float xz = toTargetXZ.magnitude;

        float t = timeToTarget;

        float v0y = y / t + 0.5f * Physics.gravity.magnitude * t;
                float v0xz = xz / t;
            Vector3 result = toTargetXZ.normalized;        
            result *= v0xz;                // get velocity in xz-plane        
            result.y = v0y;

            return result;
        }    



    public void OnCollisionEnter(Collision collision)
    {

        foreach (ContactPoint contact in collision.contacts)
        {

            // Only one explosion and one blast per rocket, even with several contacts.
            if (exploded)
                return;
            exploded = true;
            Instantiate(explosion_Prefab, contact.point, transform.rotation);
            // Destroy takes effect at the end of the frame, so the blast code below still runs.
            Destroy(gameObject);
            Destroy(this);

            // apply an explosion force that originates from our position.
            var ExplosionForce = 10000f;
            var ExplosionRange = 15f;

            // apply explosion force 
            var explosionPos = contact.point;
            // figure out which rigidbodies are within range of our explosion
            var colliders = Physics.OverlapSphere(explosionPos, ExplosionRange);
            foreach (var collider in colliders)
            {
                // The first test skips colliders already destroyed; bodies without a rigidbody are
                // ignored.
                if (collider && collider.rigidbody)
                {
                    // Soldiers are recognised by object name and then need a SoldiersScript
                    // component.
                    if (collider.name.Equals("Marine_Troop_rifle") || collider.name.Equals("Marine_Troop_RocketGun"))
                    {
                        SoldiersScript sr = (SoldiersScript)collider.gameObject.GetComponent("SoldiersScript");
                        sr.Destroyed = true;
                    }
                    // Clearing constraints lets previously locked bodies tumble from the blast.
                    collider.rigidbody.constraints=RigidbodyConstraints.None;
                    // apply force through their rigidbody
                    collider.rigidbody.AddExplosionForce(ExplosionForce, explosionPos, ExplosionRange, 3f);
                }
            }
        }
    }
	

	public void DestroyObject(){
		Destroy(gameObject);
        Destroy(this);
    }
}
