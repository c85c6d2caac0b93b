/*
 * Deactivates its game object on Awake unless the object's name equals
 * AppLevelData.PlayerHelicopter.
 */
using UnityEngine;

[System.Serializable()]
public class F16_Store_Script: MonoBehaviour {
	public virtual void Awake () {
		if(AppLevelData.PlayerHelicopter!= this.gameObject.name)
			gameObject.SetActive(false);
	}
	public virtual void Main () {
	}
}
