using UnityEngine;

/// <summary>
/// The player's gun bullet. FireBullets gives it the aim ray's rotation, so it flies along its own
/// forward. It is removed on its first hit, or after the weapon script's LifeTimeBullet seconds if it
/// hits nothing. It hurts nobody.
/// </summary>
public class Bullet_Script : MonoBehaviour {
    public void Start(){
        transform.rigidbody.AddRelativeForce(Vector3.forward*5000);
        Helicopter_Weapon_Script weapons = (Helicopter_Weapon_Script)GameObject.FindGameObjectWithTag("Player").GetComponent("Helicopter_Weapon_Script");
        Invoke("DestroyObject", weapons.LifeTimeBullet);
    }

    public void OnCollisionEnter(Collision collision){
        Destroy(gameObject);
    }
    public void DestroyObject(){
        Destroy(gameObject);
    }
}
