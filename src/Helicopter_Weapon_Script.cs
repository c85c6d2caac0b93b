/*
 * Drives the player helicopter's weapons, targeting and on-screen display. Each frame, Update
 * clears the muzzle particles, advances the fire timers and fires missiles, rockets or bullets on
 * keys or the static fire flags. It also raycasts from raycastTransform to place the aiming
 * crosshair and starts UpdateCrosshair, which picks the tagged target nearest the crosshair on
 * screen into the static target that homing missiles read. OnCollisionEnter lowers HealthValue by
 * projectile name, and OnGUI draws health dots, the target count, money and the two reticles from
 * the state the other methods leave behind.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Helicopter_Weapon_Script : MonoBehaviour
{
    Transform mTransform;

    public GameObject gun_Emitter_Object_Right;
    public GameObject gun_Emitter_Object_Left;
    public GameObject GunRaycast;
    public GameObject bullet_Impact_Prefab;
    public float weapon_Fire_Delay;
    private float weapon_Fire_Timer;
    public float Bomb_Fire_Delay = 0.1f;
    public float Bomb_Fire_Timer;
    public GameObject RightMissileTube;
    public GameObject LeftMissileTube;
    public Transform RightWeapon;
    public Transform LeftWeapon;
    public bool isRightMissileTube=true;
    public GameObject MissilePrefab;
    public GameObject RocketPrefab;
    public GameObject BulletPrefab;	
	public GameObject Missile;
	/// <summary>
	/// Static, so every homing missile reads whichever target the most recent crosshair pass
	/// selected.
	/// </summary>
	[System.NonSerialized]public static Transform target;
    private float targetDistance;
    public int LifeTimeBullet = 6;
    public GameObject AlliedJetFighter_Prefab;
    public Transform JetFighter_Position;
    private float w, h;
    private Texture2D CrossHairTex;
    public Vector3 CrossHairTargetPos;
    private Vector3 CrossHairPos;
    private Texture2D MissileCrossHairTex;
    private Vector3 MissileCrossHairPos;
    /// <summary>
    /// The distance limit for showing the lock reticle, measured in screen pixels between the
    /// crosshair and the target.
    /// </summary>
    private float minTargetDistance = 4000;
    private Camera mCamera;
    /// <summary>
    /// Live targets; entries are reordered by UpdateCrosshair and pruned by UpdateTargetObjects.
    /// </summary>
    public UnityScript.Lang.Array TargetObjects;
    private float CrossHairTimer;
    private float CrossHairTimerDelay=0.01f;
    private bool TargetVisible;
    /// <summary>
    /// The count found at Start; OnGUI subtracts the live count from it to show how many are gone.
    /// </summary>
    public int No_of_Targets;
    public int DropBombsCount=1;
    public int GuidedMissileCount=2;
    public Transform targetTransform;
    public Transform raycastTransform;
    private Texture2D HealthBarTex;
    private Texture2D HealthBarDotTex;
    public float HealthValue=100;
    public GUIStyle TextGUISTyle;
    /// <summary>
    /// Static flags that make Update fire rockets or bullets while set, without a key held.
    /// </summary>
    [System.NonSerialized]
    public static bool fireBullets;
    [System.NonSerialized]
    public static bool fireRockets;
    int HelicopterRank;
    public void  Awake(){
	 	mTransform = transform;
		AppLevelData.GetInstance ();
	}
    
    public void  Start()
    {
		// The money total is reset to zero every time a helicopter starts.
		AppLevelData.doller =0;
        TextGUISTyle.font = Resources.Load("Station_232")as Font;
	 	// These overwrite any inspector values, so bullets cycle every 0.1 s and rockets every 0.3
	 	// s.
	 	weapon_Fire_Delay = 0.1f;
        Bomb_Fire_Delay = 0.3f;
        // The rank comes from the entry for the chosen helicopter; only rank 2 gets the missile
        // lock reticle in OnGUI.
        HelicopterRank =System.Convert.ToInt32(AppLevelData.HelicoptersRank[AppLevelData.PlayerHelicopter]);
        // Screen size is cached once; the GUI layout does not follow later resolution changes.
        w = Screen.width;
        h = Screen.height;
	 	
        CrossHairTex=Resources.Load("TargetPoint")as Texture2D;
        MissileCrossHairTex = Resources.Load("TargetLockedPoint") as Texture2D;
 		HealthBarTex=Resources.Load("GamePlay/HealthBar")as Texture2D;
 		HealthBarDotTex=Resources.Load("GamePlay/HealthDot")as Texture2D;
	 	mCamera = GameObject.Find("main_Camera").camera;
        // Targets are gathered once here, so objects tagged "target" later are not tracked.
        GetTargetObjects();
    }
	#region Triggers
	
	void  Update (){
	 	// Emission is cleared every frame, so muzzle flashes only show on frames when FireBullets
	 	// actually fires.
	 	gun_Emitter_Object_Right.particleEmitter.emit=false;
		gun_Emitter_Object_Left.particleEmitter.emit=false;
        weapon_Fire_Timer+= Time.deltaTime;
        // FireMissile has no timer of its own; holding F launches one missile per frame until
        // GuidedMissileCount reaches zero.
        if(Input.GetKey(KeyCode.F)) FireMissile();
        
        Bomb_Fire_Timer+=Time.deltaTime;
		
        if(Input.GetKey(KeyCode.B) || fireRockets)FireRockets();
        if(Input.GetKey(KeyCode.V) || fireBullets)FireBullets();
        // Starts a crosshair pass roughly every 0.01 s rather than every frame.
        if (CrossHairTimer >= CrossHairTimerDelay)
            {
                CrossHairTimer = 0;
                StartCoroutine("UpdateCrosshair");
            }
        CrossHairTimer += Time.deltaTime;
        RaycastHit raycastHit = new RaycastHit();
        
        // When the ray hits nothing, CrossHairTargetPos keeps its last value, so the crosshair
        // stays on the previous hit point.
        if (Physics.Raycast(raycastTransform.position, raycastTransform.forward, out raycastHit))
		{
            CrossHairTargetPos = raycastHit.point;
		}
        CrossHairPos = mCamera.WorldToScreenPoint(CrossHairTargetPos);
    }
	#endregion
    #region Locking Script
    public void GetTargetObjects()
    {
        TargetObjects = new UnityScript.Lang.Array();
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag("target"))
        {
            TargetObjects.push(obj);
        }
        No_of_Targets = TargetObjects.length;
    }
    public void UpdateTargetObjects()
    {
        for(int i=0;i<TargetObjects.length;i++)
        {
            // The i-- makes the next element, which shifts down into slot i, get checked too.
            if((TargetObjects[i] as GameObject)==null||(TargetObjects[i] as GameObject).CompareTag("Finish"))
           TargetObjects.RemoveAt(i--);
        }
    }
    /// <summary>
    /// A single bubble pass over the list: each pair is swapped when the first is nearer the
    /// crosshair, so the nearest target ends in the last slot, and selectedIndex always finishes at
    /// length-1. With three targets at 50, 20 and 80 pixels, the pass gives 50, 80, 20, and the
    /// 20-pixel one is chosen.
    /// </summary>
    public IEnumerator UpdateCrosshair()
    {
        // Screen y is flipped so this matches GUI coordinates, whose origin is top-left.
        Vector2 Pos = new Vector2(CrossHairPos.x, h - CrossHairPos.y);
        int selectedIndex=0;
      
        for (int i = 0; i < TargetObjects.length - 1; i++)
        {
            GameObject target1 = (TargetObjects[i] as GameObject);
            GameObject target2 = (TargetObjects[i + 1] as GameObject);
            // A destroyed target ends this pass after pruning the list; the next timed pass works
            // on the cleaned list.
            if (target1 == null || target2 == null) { UpdateTargetObjects(); yield break; }
            Vector3 tmpPos = mCamera.WorldToScreenPoint(target1.transform.position);
            Vector2 Pos1 = new Vector2(tmpPos.x, h-tmpPos.y);
            float CDis1 = Vector2.Distance(Pos, Pos1);
            Vector3 tmpPos1 = mCamera.WorldToScreenPoint(target2.transform.position);
            Vector2 Pos2 = new Vector2(tmpPos1.x, h-tmpPos1.y);
            float CDis2 = Vector2.Distance(Pos, Pos2);
            if (CDis1 < CDis2)
            {
                targetDistance = CDis1;
                selectedIndex = i + 1;
                GameObject tmp = target2;
                TargetObjects[(i + 1)] = target1;
                TargetObjects[i] = tmp;
            }
            else
               selectedIndex = i + 1;
        }
       if (TargetObjects.length > 0)
        {
           target=(TargetObjects[selectedIndex]as GameObject).transform;
            MissileCrossHairPos = mCamera.WorldToScreenPoint(target.position);
            targetDistance = Vector2.Distance(Pos, new Vector2(MissileCrossHairPos.x, h - MissileCrossHairPos.y));

            RaycastHit hitInfo = new RaycastHit();
            // The lock only counts as visible when nothing tagged "Terrain" lies between the
            // camera and the target.
            if (Physics.Linecast(mCamera.transform.position, target.position, out hitInfo))
            {
                if (hitInfo.collider.tag.Equals("Terrain"))
                    TargetVisible = false;
                else
                    TargetVisible = true;
            }
            else
                TargetVisible = true;
        }    
        else
            TargetVisible = false;
        yield return null;
    }
	#endregion

	#region Weapon Script
	
	public void FireMissile()
	{
        // Each launch alternates between the two tubes through isRightMissileTube.
        if(GuidedMissileCount>0)
        if (isRightMissileTube)
        {
            GuidedMissileCount--;
            RightMissileTube.audio.Play();
            isRightMissileTube = false;
            Missile=(GameObject)Instantiate(MissilePrefab, RightMissileTube.transform.position, mTransform.rotation);
        }
        else
        {
            GuidedMissileCount--;
            LeftMissileTube.audio.Play();
            isRightMissileTube = true;
            Missile=(GameObject)Instantiate(MissilePrefab, LeftMissileTube.transform.position, mTransform.rotation);
        }
    }
	public void FireBullets()
	{
		if(weapon_Fire_Timer >= weapon_Fire_Delay){
			weapon_Fire_Timer = 0;
			gun_Emitter_Object_Right.audio.Play();
	 		gun_Emitter_Object_Right.particleEmitter.emit=true;
			gun_Emitter_Object_Left.particleEmitter.emit=true;
            Quaternion Rot=raycastTransform.rotation;
            // Both bullets take the aim ray's rotation, so they fly along the crosshair line, not
            // the helicopter's heading.
            Instantiate(BulletPrefab,gun_Emitter_Object_Right.transform.position, Rot);
            Instantiate(BulletPrefab, gun_Emitter_Object_Left.transform.position, Rot);
        }
	}

	public void FireRockets()
	{
		if(Bomb_Fire_Timer >= Bomb_Fire_Delay){
			Bomb_Fire_Timer = 0;
	 	
            // Rockets use the body's rotation turned 90 degrees about Y; RocketProjectile sets
            // their actual flight path.
            Quaternion Rot = mTransform.rotation*Quaternion.Euler(0,90,0);
            RightWeapon.audio.Play();
            LeftWeapon.audio.Play();
            Instantiate(RocketPrefab, RightWeapon.position, Rot);
            Instantiate(RocketPrefab, LeftWeapon.position, Rot);
        }
    }
    public void AlliedAttack()
    {
        // Each call spends one of DropBombsCount to spawn an allied jet at JetFighter_Position.
        if (DropBombsCount > 0)
        {  DropBombsCount--;
            print("Attack");
            Instantiate(AlliedJetFighter_Prefab, JetFighter_Position.position,Quaternion.identity);
        }
    }
	#endregion	
	
	#region Custom Raycast
    public void OnCollisionEnter(Collision collision){

		// Damage depends on the colliding object's instance name: 10 for a missile, 5 for a guided
		// missile or rocket and 3 for a rifle bullet.
		if(collision.gameObject.name.Equals("MissilePrefab(Clone)"))
	    HealthValue-=10;
		else if(collision.gameObject.name.Equals("GuideMissilePrefab(Clone)"))
		HealthValue-=5;
		else if(collision.gameObject.name.Equals("RocketPrefab(Clone)"))
		HealthValue-=5;	
		else if(collision.gameObject.name.Equals("Rifle_Bullet(Clone)"))
		HealthValue-=3;	
	}
	#endregion
    public void OnGUI()
    {
        // The bar's height is derived from screen width, so it keeps its proportions across aspect
        // ratios.
        Rect rect = new Rect(w * 0.76f, h * 0.02f, w * 0.18f, w * 0.02f);
        GUI.BeginGroup(rect);
        float width = rect.width;
        float height = rect.height;

        GUI.DrawTexture(new Rect(0,0,width*0.96f,height), HealthBarTex);
        // Ten dots, one per 10-point band; with HealthValue at 45, the tests for above 0, 10, 20,
        // 30 and 40 pass, so five dots show.
        if (HealthValue > 0)
            GUI.DrawTexture(new Rect(width * 0.15f, height * 0.36f, width * 0.07f, width * 0.03f), HealthBarDotTex);
        if (HealthValue > 10)
            GUI.DrawTexture(new Rect(width * 0.23f, height * 0.36f, width * 0.07f, width * 0.03f), HealthBarDotTex);
        if (HealthValue > 20)
            GUI.DrawTexture(new Rect(width * 0.31f, height * 0.36f, width * 0.07f, width * 0.03f), HealthBarDotTex);
        if (HealthValue > 30)
            GUI.DrawTexture(new Rect(width * 0.39f, height * 0.36f, width * 0.07f, width * 0.03f), HealthBarDotTex);
        if (HealthValue > 40)
            GUI.DrawTexture(new Rect(width * 0.47f, height * 0.36f, width * 0.07f, width * 0.03f), HealthBarDotTex);
        if (HealthValue > 50)
        GUI.DrawTexture(new Rect(width * 0.55f, height * 0.36f, width * 0.07f, width * 0.03f), HealthBarDotTex);
        if (HealthValue > 60)
        GUI.DrawTexture(new Rect(width * 0.63f, height * 0.36f, width * 0.07f, width * 0.03f), HealthBarDotTex);
        if (HealthValue > 70)
        GUI.DrawTexture(new Rect(width * 0.71f, height * 0.36f, width * 0.07f, width * 0.03f), HealthBarDotTex);
        if (HealthValue > 80)
         GUI.DrawTexture(new Rect(width * 0.79f, height * 0.36f, width * 0.07f, width * 0.03f), HealthBarDotTex);
        if (HealthValue > 90)
            GUI.DrawTexture(new Rect(width * 0.87f, height * 0.36f, width * 0.07f, width * 0.03f), HealthBarDotTex);
        GUI.EndGroup();

        TextGUISTyle.fontSize = AppLevelData.GetFontSize(40);
               TextGUISTyle.normal.textColor= Color.white;
        // Shows destroyed and initial counts; with 10 found at Start and 7 still listed, it reads
        // "Targets (3-10)".
        GUI.Label(new Rect(w*0.79f, h*0.07f, w * 0.18f, w * 0.02f),"Targets ("+ ( No_of_Targets-TargetObjects.length )+"-"+ (No_of_Targets) + ")", TextGUISTyle);
        GUI.Label(new Rect(w * 0.805f, h * 0.1f, w * 0.18f, w * 0.02f), "Doller $" + AppLevelData.doller, TextGUISTyle);
        // The crosshair is a square 5% of screen width, centred on the aim point with y flipped to
        // GUI space.
        GUI.DrawTexture(new Rect(CrossHairPos.x - (Screen.width * 0.05f * 0.5f), (h - CrossHairPos.y + (h * 0)) - (Screen.width * 0.05f * 0.5f), Screen.width * 0.05f, Screen.width * 0.05f), CrossHairTex);

        if (TargetVisible && targetDistance <= minTargetDistance&&HelicopterRank==2)
        {
          // The distance becomes a 0–100 scale, and the reticle shrinks as the gap grows: at 0
          // pixels it is 5% of screen width, and at 2000 pixels, 50 on the scale, it is 2.5%.
          float distance=(100/minTargetDistance)*targetDistance;
            float size = (100 - distance) * 0.0005f;
            GUI.DrawTexture(new Rect((MissileCrossHairPos.x - (Screen.width * size * 0.5f)),(UnityEngine.Screen.height-MissileCrossHairPos.y)-(Screen.width*size*0.5f), (Screen.width * size), Screen.width *size), MissileCrossHairTex);
        }
    }
}
