/*
 * Follows one finger for its lifetime. Begin hit-tests the first contact against four
 * screen-relative control zones and latches movement and weapon flags. Update reasserts the weapon
 * statics every frame the finger is reported, and End clears whatever that finger turned on. The
 * constructor runs Begin, then Update, so weapons fire on the very first frame.
 */
using UnityEngine;

[System.Serializable]
public class TouchTracker
{
    public int fingerId;
    public Touch touch;
    public bool isDirty;
    public float totalTime;
    //All additional data you want to get from a touch over its lifetime
    public Touch firstTouch;
    
    public bool forward;
    public bool backward;

    public bool fireRockets;
    public bool fireBullets;
    
    public TouchTracker(Touch firstTouch, Transform transform)
    {
        fingerId = firstTouch.fingerId;
        this.firstTouch = firstTouch;
        Begin (firstTouch);
        Update (firstTouch);
    }
    
    public virtual void Begin (Touch touch)
    {

        int ScreenWidth = Screen.width;
		int ScreenHeight = Screen.height;

		// Touch y counts from the bottom but Rect y from the top, so y is flipped: on a
		// 500-pixel-high screen a touch at y=150 becomes 350.
		Vector2 InputPos = new Vector2 (touch.position.x, Screen.height - touch.position.y);

		
		// Zones scale with the screen: on 1000x500, UpVC spans x 40 to 180 and y 310 to 380.
		Rect UpVC = new Rect (ScreenWidth * 0.04f, ScreenHeight * 0.62f, ScreenWidth * 0.140f, ScreenHeight * 0.14f);
		Rect DownVC = new Rect (ScreenWidth * 0.053f, ScreenHeight * 0.81f, ScreenWidth * 0.12f, ScreenHeight * 0.1f);
		Rect RocketsVC = new Rect (ScreenWidth * 0.73f, ScreenHeight * 0.88f, ScreenWidth * 0.10f, ScreenHeight * 0.10f);
		Rect BulletsVC = new Rect (ScreenWidth * 0.85f, ScreenHeight * 0.86f, ScreenWidth * 0.12f, ScreenHeight * 0.12f);

		if (UpVC.Contains(InputPos)) {
			Helicopter_Script.moveForward = true;
			forward = true;
		}

		if (DownVC.Contains(InputPos)) {
			Helicopter_Script.moveBackward = true;
			backward = true;
		}

		if (BulletsVC.Contains(InputPos)) {
			fireBullets = true;
		}

		if (RocketsVC.Contains(InputPos)) {
			fireRockets = true;
		}

    }


        
    public virtual void Update (Touch touch)
    {
        this.touch = touch;
        // Set on every frame the finger is reported; Clean resets it.
        isDirty = true;
        totalTime += Time.deltaTime;

		if(fireBullets) {
			Helicopter_Weapon_Script.fireBullets = true;
		}
		if(fireRockets) {
			Helicopter_Weapon_Script.fireRockets = true;
		}
    }
    
    public virtual void Clean()
    {
        isDirty = false;
    }
    
    public virtual void End ()
    {
        // Each static is reset only when this tracker's own flag shows that this finger raised it.
        if (forward)
        {
            forward = false;
            Helicopter_Script.moveForward = false;
        }
        if (backward)
        {
            backward = false;
            Helicopter_Script.moveBackward = false;
        }


		if (fireBullets) {
			fireBullets = false;
			Helicopter_Weapon_Script.fireBullets = false;
		}

		if (fireRockets) {
			fireRockets = false;
			Helicopter_Weapon_Script.fireRockets = false;
		}

		Vector2 swipeSpeed = touch.position - firstTouch.position;
		swipeSpeed /= totalTime;

    }
	
}
