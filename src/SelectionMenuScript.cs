/*
 * Draws an eight-level selection screen with Unity's immediate-mode GUI and starts the chosen
 * level. Start must run before OnGUI: it sizes the layout from the screen, loads textures from
 * Resources and fills the hit and lock rectangles. Each OnGUI pass records whether mouse button 0
 * is held and where, draws the back button and frame, then calls DrawLevelButton once per level
 * inside the menu group. A level is unlocked when the saved PlayerPrefs "Level" value (default 1)
 * is at least its number.
 */
using UnityEngine;

[System.Serializable]
public class SelectionMenuScript : MonoBehaviour { 

    public GUITexture BackgroundGUITex;
    Texture2D TitleTex, FrameTex, LevelActiveTex, LockTex;
    public  Texture2D[] LevelTexArr;
    public  Texture2D[] LevelHoverTexArr;

    public GUIStyle LevelBtnsGUIStyle;
    public GUIStyle BackBtnGUIStyle;
    public GUIStyle TextGUIStyle;
    
    bool DrawHover = false;
    Vector2 TouchPos = new Vector2();

    Texture2D LoadingTex;

    float w, h;
    Rect menuRect, TitleRect, FrameRect; 
    bool showLoading = false;

    public Rect[] BtnRects;
    public Rect[] LockRects;
    /// <summary>
    /// Set in Start and cleared after the first level load, so the ads preference is written at
    /// most once per instance.
    /// </summary>
    public bool ftad;

    public virtual void Start()
    {
		ftad = true;

        w = Screen.width;
		h = Screen.height;
		showLoading = false;

        BackgroundGUITex.pixelInset = new Rect(0, 0, w, h);

        // The menu covers the middle 90% of the width and 80% of the height, and its y of h*0.1
        // centres it vertically; for example, h = 600 gives y 60 and height 480.
        menuRect = new Rect(w * 0.05f, h * 0.5f - h * 0.4f, w * 0.9f, h * 0.8f);

        TitleRect = new Rect(0, 0, menuRect.width, menuRect.width * 0.048f);
        FrameRect = new Rect(0, menuRect.height * 0.1f, menuRect.width, menuRect.width * 0.6f);

        TitleTex = (Texture2D)Resources.Load("SelectionMenu/mission-strip");
        FrameTex = (Texture2D)Resources.Load("SelectionMenu/dialog");
        LevelActiveTex = (Texture2D)Resources.Load("SelectionMenu/hover");
        LockTex = (Texture2D)Resources.Load("SelectionMenu/lock");

        BackBtnGUIStyle.normal.background = (Texture2D)Resources.Load("SelectionMenu/back_off");
        BackBtnGUIStyle.hover.background = (Texture2D)Resources.Load("SelectionMenu/back_on");
        BackBtnGUIStyle.active.background = (Texture2D)Resources.Load("SelectionMenu/back_on");

        LoadingTex = (Texture2D)Resources.Load("SelectionMenu/Loading");
        
        // Hit-test rectangles for levels 1 to 8, given as fractions of the screen. DrawLevelButton
        // tests TouchPos against these, not against the rectangle it draws.
        BtnRects = new Rect[8];
        BtnRects[0] = new Rect(w * 0.031f, h * 0.25f, w * 0.15f, h * 0.24f);
        BtnRects[1] = new Rect(w * 0.286f, h * 0.25f, w * 0.15f, h * 0.24f);
        BtnRects[2] = new Rect(w * 0.456f, h * 0.25f, w * 0.15f, h * 0.24f);
        BtnRects[3] = new Rect(w * 0.706f, h * 0.25f, w * 0.15f, h * 0.24f);
        BtnRects[4] = new Rect(w * 0.031f, h * 0.51f, w * 0.15f, h * 0.24f);
        BtnRects[5] = new Rect(w * 0.286f, h * 0.51f, w * 0.15f, h * 0.24f);
        BtnRects[6] = new Rect(w * 0.456f, h * 0.51f, w * 0.15f, h * 0.24f);
        BtnRects[7] = new Rect(w * 0.706f, h * 0.51f, w * 0.15f, h * 0.24f);

		LockRects = new Rect[8];
		LockRects[0] = new Rect(w * 0.090f, h * 0.290f, w * 0.06f, h * 0.12f);
		LockRects[1] = new Rect(w * 0.330f, h * 0.290f, w * 0.06f, h * 0.12f);
		LockRects[2] = new Rect(w * 0.520f, h * 0.290f, w * 0.06f, h * 0.12f);
		LockRects[3] = new Rect(w * 0.750f, h * 0.290f, w * 0.06f, h * 0.12f);
		LockRects[4] = new Rect(w * 0.090f, h * 0.550f, w * 0.06f, h * 0.12f);
		LockRects[5] = new Rect(w * 0.330f, h * 0.550f, w * 0.06f, h * 0.12f);
		LockRects[6] = new Rect(w * 0.520f, h * 0.550f, w * 0.06f, h * 0.12f);
		LockRects[7] = new Rect(w * 0.750f, h * 0.550f, w * 0.06f, h * 0.12f);
	}

    public virtual void OnGUI()
    {
        if (Input.GetMouseButton (0)) {
			DrawHover = true;
			// Flips y because mouse coordinates start at the bottom-left while GUI coordinates
			// start at the top-left, then shifts into menu space; with h = 600, mouse y 500 and
			// menuRect.y 60, this gives 40.
			TouchPos = new Vector2 (Input.mousePosition.x - menuRect.x, h - Input.mousePosition.y - menuRect.y);
		}
		else
			DrawHover = false;

		if (GUI.Button (new Rect (w * 0.03f, w * 0.025f, w * 0.25f, w * 0.075f), string.Empty, BackBtnGUIStyle)) 
		{
			Application.LoadLevel("MainMenu");


		}

        GUI.BeginGroup(menuRect);

		GUI.DrawTexture (FrameRect, FrameTex);

		DrawLevelButton (1, 0.036f, 0.310f);
		DrawLevelButton (2, 0.230f, 0.310f);
		DrawLevelButton (3, 0.510f, 0.310f);
		DrawLevelButton (4, 0.700f, 0.310f);
		DrawLevelButton (5, 0.036f, 0.635f);
		DrawLevelButton (6, 0.230f, 0.635f);
		DrawLevelButton (7, 0.510f, 0.635f);
		DrawLevelButton (8, 0.700f, 0.635f);
		GUI.EndGroup();

        if (showLoading) GUI.DrawTexture(new Rect(w * 0.69f, h - h * 0.06f, w * 0.27f, h * 0.03f), LoadingTex);

    }

    public virtual void DrawLevelButton (int level, float x, float y)
    {
        // Position is a fraction of the menu size, and height follows menu width; with w = 1000
        // the menu is 900 wide and the button is 234 by 153.
        Rect BtnRect = new Rect(x * menuRect.width, y*menuRect.height, menuRect.width * 0.26f, menuRect.width * 0.17f);

        bool Lock = false;
        if (PlayerPrefs.GetInt("Level", 1) >= level) Lock = false;
        else Lock = true;
		
		TextGUIStyle.fontSize = AppLevelData.GetFontSize(32);

		if (!Lock)
		{
			LevelBtnsGUIStyle.normal.background = LevelTexArr[level-1];
			
			GUI.DrawTexture(BtnRect, LevelTexArr[level-1]);

			// Triggers while the mouse button is held rather than on release, so the first frame a
			// press lands inside the hit rectangle requests the load.
			if (DrawHover && BtnRects[level-1].Contains(TouchPos)){
				GUI.DrawTexture(BtnRect, LevelHoverTexArr[level - 1]);
				showLoading = true;
				PlayerPrefs.SetInt("Banner", 2);
				// Level 8 maps to build index 6; levels 1 to 7 use their own number as the scene
				// index.
				if (level == 8) Application.LoadLevel(6);
				else 
				Application.LoadLevel(level);
				if (ftad) {
					ftad = false;
					print ("jao");
					PlayerPrefs.SetInt ("ads", 4);
				}
				
			}
			
				
			
			GUI.BeginGroup(BtnRect);
			
			
			GUI.EndGroup();
		}
		else
		{

			LevelBtnsGUIStyle.normal.background = LevelTexArr[level-1];
			
			GUI.DrawTexture(BtnRect, LevelTexArr[level-1]);
			
			if (DrawHover && BtnRects[level-1].Contains(TouchPos))
				GUI.DrawTexture(BtnRect, LevelHoverTexArr[level-1]);
			
			GUI.BeginGroup(BtnRect);
			
			
			GUI.EndGroup();
			GUI.DrawTexture(LockRects[level-1], LockTex);
            
		}
	}
}
