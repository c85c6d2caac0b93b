using UnityEngine;

/// <summary>
/// An enemy soldier. It fires its rifle at the player while the player is within range. When a
/// rocket sets Destroyed, or the player's guided missile hits it, it dies once: it stops firing, is
/// retagged "Finish", pays its reward and leaves the player's target list.
/// </summary>
[System.Serializable]
public class SoldiersScript : MonoBehaviour
{
	public GameObject Rifle_Bullet;
	public float FireRange = 200;
	public float FireDelay = 2;
	public int Reward = 100;
	public bool Destroyed;
	public EnemyStates State = EnemyStates.IDLE;
	private float FireTimer;
	private GameObject Player;

	public virtual void Start ()
	{
		Player = GameObject.FindGameObjectWithTag ("Player");
	}

	public virtual void Update ()
	{
		if (State == EnemyStates.DEAD)
			return;
		if (Destroyed) {
			State = EnemyStates.DEAD;
			gameObject.tag = "Finish";
			AppLevelData.doller += Reward;
			((Helicopter_Weapon_Script)Player.GetComponent ("Helicopter_Weapon_Script")).UpdateTargetObjects ();
			return;
		}
		if (Vector3.Distance (transform.position, Player.transform.position) <= FireRange)
			State = EnemyStates.FIRE;
		else
			State = EnemyStates.IDLE;
		// The bullet leaves from head height and aims itself at the player.
		FireTimer += Time.deltaTime;
		if (State == EnemyStates.FIRE && FireTimer >= FireDelay) {
			FireTimer = 0;
			Instantiate (Rifle_Bullet, transform.position + Vector3.up * 2, transform.rotation);
		}
	}

	// The player's guided missile is known by its clone's name, as the player's own OnCollisionEnter does.
	public virtual void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.name.Equals ("GuideMissilePrefab(Clone)"))
			Destroyed = true;
	}
}
