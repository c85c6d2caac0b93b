/*
 * Runs the main menu scene, which has three screens: a front screen with share, store, play and
 * more buttons and a sound toggle, a store screen showing one helicopter's weapons, stats and
 * unlock price, and an exit confirmation. OnGUI picks one of the three screens each frame from
 * showMainMenu and showExit, and each screen changes those flags to move between them. The index
 * count names the one helicopter object on show; Update reactivates it every frame, so the
 * browsing code only has to deactivate the others. Ownership is kept in PlayerPrefs under each
 * helicopter's object name, copied into LockedArray at Start, and purchases update both. Start
 * must run before anything else, because it caches the screen size, loads the textures and builds
 * every rect.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ad : MonoBehaviour
{
    /// <summary>
    /// Screen width and height cached in Start; most rects below are fractions of these, so a
    /// resolution change after Start is not picked up.
    /// </summary>
    private int w;
    private int h;
    /// <summary>
    /// Button rects that LeanTween moves; they start off screen in Start and are read through .rect
    /// on every OnGUI call, so the buttons slide in as the tween updates them.
    /// </summary>
    private LTRect PlayBtnRect;
    private LTRect StoreBtnRect;
    private LTRect ShareBtnRect;
    private LTRect MoreBtnRect;
    private LTRect SoundBtnRect;
    /// <summary>
    /// Hit areas tested against touch positions in MainMenu; they are separate from the drawn
    /// LTRects, so moving a drawn button does not move where it responds to touch.
    /// </summary>
    private Rect playRect;
    private Rect storeRect;
    private Rect shareRect;
    private Rect moreRect;
    /// <summary>
    /// Each pressed flag selects the On texture while set and blocks a repeat action from the same
    /// button until a touch ends inside its hit area or the store's back button clears it.
    /// </summary>
    private bool ShareCheck;
    private Texture2D ShareOff;
    private Texture2D ShareOn;
    private bool storeCheck;
    private Texture2D storeOff;
    private Texture2D storeOn;
    private bool playCheck;
    private Texture2D playOff;
    private Texture2D playOn;
    private bool moreCheck;
    private Texture2D moreOff;
    private Texture2D moreOn;
    public GUIStyle TextStyle;
    public GUIStyle PlayGUIStyle;
    public GUIStyle StoreGUIStyle;
    public GUIStyle MoreGUIStyle;
    public GUIStyle ShareGUIStyle;
    public GUIStyle SoundGUIStyle;
    public GUIStyle NextGUIStyle;
    public GUIStyle PrevGUIStyle;
    public AudioClip ClickSound;
    /// <summary>
    /// Screen selectors read by OnGUI: main menu when showMainMenu is set, exit dialog when only
    /// showExit is set, store when both are clear.
    /// </summary>
    private bool showMainMenu;
    private bool showExit;
    private float Timer;
    private float Timer_Delay;
    private AppLevelData AppLDATA;
    /// <summary>
    /// Set on the first MainMenu call, so the slide-in tweens start once per scene load and not
    /// again when the menu is shown after the store.
    /// </summary>
    private bool animated;
    /// <summary>
    /// Starts true and is not saved; the sound_on icon set in PositionsAndTextureLoaded matches
    /// that starting value.
    /// </summary>
    private bool SoundOn;
    public GUIStyle BackBtnGUIStyle;
    public GUIStyle TextGUIStyle;
    private Texture2D MissilesTex;
    private Texture2D RocketsTex;
    private Texture2D GunTex;
    private Texture2D DropBombsTex;
    private Texture2D BigMissileTex;
    private Texture2D DetailsBgTex;
    /// <summary>
    /// Five rows by four columns filled in HelicopterDetails; the row is the helicopter index
    /// count, and the columns are title, description, the speed/range/weight values and the
    /// length/engine values.
    /// </summary>
    public string[,] HelicopterDesc;
    private Rect DialogBoxRect;
    private Texture2D DialogBgTex;
    private Texture2D ExitTex;
    public GUIStyle YesBtnStyle;
    public GUIStyle NoBtnStyle;
    /// <summary>
    /// Index into Arr_Helicopters of the helicopter on show; it is also the row into HelicopterDesc
    /// and the index checked against LockedArray and the store's price branches.
    /// </summary>
    private int count;
    /// <summary>
    /// Helicopter objects in menu order; each object's name is used as its PlayerPrefs ownership
    /// key and as the key into AppLevelData.HelicoptersRank.
    /// </summary>
    public GameObject[] Arr_Helicopters;
    /// <summary>
    /// Boxed int indices of helicopters not yet owned, built in Start and shrunk as each unlock
    /// succeeds; islocked checks membership here.
    /// </summary>
    public ArrayList LockedArray;
    public GUIStyle LockedTex;
    public GUIStyle ShareToUnLockedTex;

    /// <summary>
    /// Allocates the description table at its fixed 5 by 4 size and starts with sound on; setup
    /// that needs the scene waits for Start.
    /// </summary>
    public ad()
    {
        this.Timer_Delay = 1;
        this.SoundOn = true;
        this.HelicopterDesc = new string[5, 4];
    }

    public virtual void Start()
    {
        // Resets the global time scale to 1, so time-scaled updates in this scene run at normal
        // speed whatever value an earlier scene left.
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Banner", 1);
        this.w = Screen.width;
        this.h = Screen.height;
        this.AppLDATA = AppLevelData.GetInstance();
        this.LockedArray = new ArrayList();
        this.showMainMenu = true;
        this.showExit = false;
        this.count = 0;
        this.TextStyle.fontSize = AppLevelData.GetFontSize(34);
        // GetInt returns 0 for a missing key, so this block runs only on the first launch: it
        // marks Gunship owned, sets the other four to 0 and zeroes both currencies, and Save
        // writes them at once.
        if (PlayerPrefs.GetInt("FirstStart") == 0)
        {
            PlayerPrefs.SetInt("Gunship", 1);
            PlayerPrefs.SetInt("BlackHawk", 0);
            PlayerPrefs.SetInt("Mi24", 0);
            PlayerPrefs.SetInt("Tiger", 0);
            PlayerPrefs.SetInt("F16", 0);
            PlayerPrefs.SetInt("FirstStart", 1);
            PlayerPrefs.SetInt("TotalDoller", 0);
            PlayerPrefs.SetInt("TotalCoins", 0);
            PlayerPrefs.Save();
        }
        // Any helicopter whose name key reads 0 is locked; with the first-launch values and the
        // Gunship at index 0 this gives LockedArray {1,2,3,4}.
        for (int i = 0; i < this.Arr_Helicopters.Length; ++i)
        {
            if (PlayerPrefs.GetInt(this.Arr_Helicopters[i].name) == 0)
            {
                this.LockedArray.Add(i);
            }
        }
        // count is 0 here, so only the first helicopter stays active; Update keeps it active every
        // frame.
        for (int i = 0; i < this.Arr_Helicopters.Length; ++i)
        {
            if (i != this.count)
            {
                this.Arr_Helicopters[i].SetActive(false);
            }
        }
        // Publishes the chosen helicopter by name for later scenes; main menu browsing and the
        // store's back button repeat this whenever they change count.
        AppLevelData.PlayerHelicopter = this.Arr_Helicopters[this.count].name;
        // The textures and DialogBoxRect depend on w and h, so this call must follow their
        // assignment.
        this.PositionsAndTextureLoaded();
        this.HelicopterDetails();
        // Start positions lie off screen to the left, right or below, and MainMenu tweens them in.
        // With w=1280 and h=720 the share button starts at x=-320 and ends at x=25.6, and the
        // store button starts at y=900 and ends at y=561.6.
        this.ShareBtnRect = new LTRect(this.w * -0.25f, this.h * 0.78f, this.w * 0.15f, this.h * 0.2f);
        this.StoreBtnRect = new LTRect(this.w * 0.03f, this.h * 1.25f, this.w * 0.32f, this.h * 0.2f);
        this.MoreBtnRect = new LTRect(this.w * 1.25f, this.h * 0.78f, this.w * 0.15f, this.h * 0.2f);
        this.PlayBtnRect = new LTRect(this.w * 0.65f, this.h * 1.25f, this.w * 0.32f, this.h * 0.2f);
        this.SoundBtnRect = new LTRect(this.w * -0.25f, this.h * 0.02f, this.w * 0.1f, this.h * 0.1f);
        // Fixed touch hit areas, independent of the tweened rects above.
        this.shareRect = new Rect(this.w * 0.02f, this.h * 0.1f, this.w * 0.08f, this.h * 0.12f);
        this.storeRect = new Rect(this.w * 0.14f, this.h * 0.03f, this.w * 0.15f, this.h * 0.15f);
        this.playRect = new Rect(this.w * 0.73f, this.h * 0.03f, this.w * 0.15f, this.h * 0.15f);
        this.moreRect = new Rect(this.w * 0.9f, this.h * 0.1f, this.w * 0.08f, this.h * 0.12f);
        this.ShareCheck = false;
        this.storeCheck = false;
        this.playCheck = false;
        this.moreCheck = false;
    }

    public virtual void Update()
    {
        // Reactivating every frame is what makes the helicopter at count appear after a StoreUI
        // browse or after the store button resets count, since those paths only deactivate.
        this.Arr_Helicopters[this.count].SetActive(true);
        // Escape, which the Android back button also sends under Unity, opens the exit dialog from
        // any screen; the "ads" key is written with 5 at the same time.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PlayerPrefs.SetInt("ads", 5);
            this.showMainMenu = false;
            this.showExit = true;
        }
    }

    public virtual void OnGUI()
    {
        // The three branches are exclusive; choosing No in the exit dialog always returns to the
        // main menu, even when Escape was pressed in the store.
        if (this.showMainMenu)
        {
            this.MainMenu();
        }
        else if ((!this.showMainMenu) && this.showExit)
        {
            this.ExitDialog();
        }
        else
        {
            this.StoreUI();
        }
    }

    public virtual void MainMenu()
    {
        // Balances are read from PlayerPrefs on each call, so purchases and the share reward show
        // at once.
        GUI.Label(new Rect(this.w * 0.76f, this.h * 0.15f, this.w * 0.2f, this.h * 0.2f), "Total Dollers $" + PlayerPrefs.GetInt("TotalDoller"), this.TextStyle);
        GUI.Label(new Rect(this.w * 0.76f, this.h * 0.2f, this.w * 0.2f, this.h * 0.2f), "Total Coins: " + PlayerPrefs.GetInt("TotalCoins"), this.TextStyle);
        // Unity can call OnGUI several times per frame with the same touches; the pressed flags
        // keep a Began touch from firing its button twice in that frame.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                // Each new press on share adds 10 coins before the share call, and the reward does
                // not depend on that call.
                if (this.shareRect.Contains(touch.position) && (!this.ShareCheck))
                {
                    this.ShareCheck = true;
                    this.audio.PlayOneShot(this.ClickSound);
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 10);
                    SocialNetworks.ShareURL("Gunship AirStrike", "https://play.google.com/store/apps/details?id=com.weltafen.gunshipairstrike");
                }
                // Entering the store hides the current helicopter and resets count to 0; clearing
                // showMainMenu while showExit stays false makes OnGUI draw StoreUI next.
                if (this.storeRect.Contains(touch.position) && (!this.storeCheck))
                {
                    this.storeCheck = true;
                    this.audio.PlayOneShot(this.ClickSound);
                    this.Arr_Helicopters[this.count].SetActive(false);
                    this.count = 0;
                    this.showMainMenu = false;
                }
                // The scene is loaded by name; the chosen helicopter is already stored in
                // AppLevelData.PlayerHelicopter.
                if (this.playRect.Contains(touch.position) && (!this.playCheck))
                {
                    this.playCheck = true;
                    this.audio.PlayOneShot(this.ClickSound);
                    Application.LoadLevel("SelectionMenu");
                }
                if (this.moreRect.Contains(touch.position) && (!this.moreCheck))
                {
                    this.moreCheck = true;
                    this.audio.PlayOneShot(this.ClickSound);
                    Application.OpenURL("https://play.google.com/store/apps/developer?id=Valdarix+Gamers");
                }
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                if (this.shareRect.Contains(touch.position))
                {
                    this.ShareCheck = false;
                }
                if (this.storeRect.Contains(touch.position))
                {
                    this.storeCheck = false;
                }
                if (this.playRect.Contains(touch.position))
                {
                    this.playCheck = false;
                }
                if (this.moreRect.Contains(touch.position))
                {
                    this.moreCheck = false;
                }
            }
        }
        // Drawn after the touch pass, so a press shows its On texture in the same frame.
        if (!this.ShareCheck)
        {
            GUI.DrawTexture(this.ShareBtnRect.rect, this.ShareOff);
        }
        else
        {
            GUI.DrawTexture(this.ShareBtnRect.rect, this.ShareOn);
        }
        if (!this.storeCheck)
        {
            GUI.DrawTexture(this.StoreBtnRect.rect, this.storeOff);
        }
        else
        {
            GUI.DrawTexture(this.StoreBtnRect.rect, this.storeOn);
        }
        if (!this.playCheck)
        {
            GUI.DrawTexture(this.PlayBtnRect.rect, this.playOff);
        }
        else
        {
            GUI.DrawTexture(this.PlayBtnRect.rect, this.playOn);
        }
        if (!this.moreCheck)
        {
            GUI.DrawTexture(this.MoreBtnRect.rect, this.moreOff);
        }
        else
        {
            GUI.DrawTexture(this.MoreBtnRect.rect, this.moreOn);
        }
        // LeanTween moves these LTRects over one second with an ease-out curve; each target keeps
        // the other coordinate, so share, more and sound slide sideways and store and play slide
        // up.
        if (!this.animated)
        {
            this.animated = true;
            LeanTween.move(this.ShareBtnRect, new Vector2(this.w * 0.02f, this.ShareBtnRect.y), 1f).setEase(LeanTweenType.easeOutQuad);
            LeanTween.move(this.MoreBtnRect, new Vector2(this.w * 0.83f, this.MoreBtnRect.y), 1f).setEase(LeanTweenType.easeOutQuad);
            LeanTween.move(this.StoreBtnRect, new Vector2(this.StoreBtnRect.x, this.h * 0.78f), 1f).setEase(LeanTweenType.easeOutQuad);
            LeanTween.move(this.PlayBtnRect, new Vector2(this.PlayBtnRect.x, this.h * 0.78f), 1f).setEase(LeanTweenType.easeOutQuad);
            LeanTween.move(this.SoundBtnRect, new Vector2(this.w * 0.02f, this.SoundBtnRect.y), 1f).setEase(LeanTweenType.easeOutQuad);
        }
        // A click plays the sound first, then toggles AudioListener.pause, which silences all
        // audio, and swaps the button icon to match.
        if (GUI.Button(this.SoundBtnRect.rect, string.Empty, this.SoundGUIStyle))
        {
            this.audio.PlayOneShot(this.ClickSound);
            if (this.SoundOn)
            {
                this.SoundOn = false;
                AudioListener.pause = true;
                this.SoundGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/sound_off");
            }
            else
            {
                this.SoundOn = true;
                AudioListener.pause = false;
                this.SoundGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/sound_on");
            }
        }
        // Previous is hidden at index 0. It steps back and keeps stepping past locked indices
        // until it reaches an unlocked one; with LockedArray {1,2} and count 3 it goes 2, 1, then
        // stops at 0.
        if ((this.count != 0) && GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.2f), string.Empty, this.PrevGUIStyle))
        {
            if (this.count > 0)
            {
                --this.count;
            }
            else
            {
                this.count = this.Arr_Helicopters.Length;
            }
            while (this.islocked(this.count))
            {
                if (this.count > 0)
                {
                    --this.count;
                }
                else
                {
                    // Inside the walk, stepping back from 0 wraps to index 4, the last of the five
                    // description rows.
                    this.count = 4;
                }
            }
            // After this loop only the helicopter at the new count is active.
            for (int a = 0; a < this.Arr_Helicopters.Length; ++a)
            {
                if (a != this.count)
                {
                    this.Arr_Helicopters[a].SetActive(false);
                }
                else
                {
                    this.Arr_Helicopters[a].SetActive(true);
                }
            }
            AppLevelData.PlayerHelicopter = this.Arr_Helicopters[this.count].name;
        }
        // last is the highest unlocked index, found by scanning down from the end, and Next is
        // hidden there; with LockedArray {3,4} last is 2, so Next disappears once count reaches 2.
        int last = this.Arr_Helicopters.Length - 1;
        while (this.islocked(last))
        {
            --last;
        }
        // Next steps forward past locked indices and wraps from 4 to 0; with LockedArray {1,2} and
        // count 0 it goes 1, 2, then stops at 3.
        if ((this.count != last) && GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.2f), string.Empty, this.NextGUIStyle))
        {
            if (this.count < 4)
            {
                ++this.count;
            }
            else
            {
                this.count = 0;
            }
            while (this.islocked(this.count))
            {
                if (this.count < 4)
                {
                    ++this.count;
                }
                else
                {
                    this.count = 0;
                }
            }
            for (int b = 0; b < this.Arr_Helicopters.Length; ++b)
            {
                if (b != this.count)
                {
                    this.Arr_Helicopters[b].SetActive(false);
                }
                else
                {
                    this.Arr_Helicopters[b].SetActive(true);
                }
            }
            AppLevelData.PlayerHelicopter = this.Arr_Helicopters[this.count].name;
        }
    }

    /// <summary>
    /// Store screen: draws the balance that buys the shown helicopter, its weapon icons by rank, a
    /// description panel, a buy or share button while it is locked, and one-step browsing that
    /// includes locked helicopters.
    /// </summary>
    public virtual void StoreUI()
    {
        // Indices 1 and 2 are priced in dollars and index 4 in coins, so only the matching balance
        // is shown; indices 0 and 3 show none.
        if ((this.count == 1) || (this.count == 2))
        {
            GUI.Label(new Rect(this.w * 0.72f, this.h * 0.2f, this.w * 0.2f, this.h * 0.2f), "Total Dollers $" + PlayerPrefs.GetInt("TotalDoller"), this.TextStyle);
        }
        else if (this.count == 4)
        {
            GUI.Label(new Rect(this.w * 0.72f, this.h * 0.2f, this.w * 0.2f, this.h * 0.2f), "Total Coins: " + PlayerPrefs.GetInt("TotalCoins"), this.TextStyle);
        }
        // The rank is looked up in AppLevelData.HelicoptersRank by object name; higher ranks draw
        // more weapon icons, from two at rank 1 to five at ranks 4 and 5. With w=1280 the rank 2
        // icons sit at x=838.4, 979.2 and 1120, each 128 wide.
        if ((int)AppLevelData.HelicoptersRank[this.Arr_Helicopters[this.count].name] == 1)
        {
            GUI.DrawTexture(new Rect(this.w * 0.71f, this.h * 0.81f, this.w * 0.1f, this.h * 0.1f), this.RocketsTex);
            GUI.DrawTexture(new Rect(this.w * 0.82f, this.h * 0.81f, this.w * 0.1f, this.h * 0.1f), this.GunTex);
        }
        else if ((int)AppLevelData.HelicoptersRank[this.Arr_Helicopters[this.count].name] == 2)
        {
            GUI.DrawTexture(new Rect(this.w * 0.655f, this.h * 0.81f, this.w * 0.1f, this.h * 0.1f), this.DropBombsTex);
            GUI.DrawTexture(new Rect(this.w * 0.765f, this.h * 0.81f, this.w * 0.1f, this.h * 0.1f), this.RocketsTex);
            GUI.DrawTexture(new Rect(this.w * 0.875f, this.h * 0.81f, this.w * 0.1f, this.h * 0.1f), this.GunTex);
        }
        else if ((int)AppLevelData.HelicoptersRank[this.Arr_Helicopters[this.count].name] == 3)
        {
            GUI.DrawTexture(new Rect(this.w * 0.765f, this.h * 0.76f, this.w * 0.1f, this.h * 0.1f), this.MissilesTex);
            GUI.DrawTexture(new Rect(this.w * 0.655f, this.h * 0.88f, this.w * 0.1f, this.h * 0.1f), this.DropBombsTex);
            GUI.DrawTexture(new Rect(this.w * 0.765f, this.h * 0.88f, this.w * 0.1f, this.h * 0.1f), this.RocketsTex);
            GUI.DrawTexture(new Rect(this.w * 0.875f, this.h * 0.88f, this.w * 0.1f, this.h * 0.1f), this.GunTex);
        }
        else if ((int)AppLevelData.HelicoptersRank[this.Arr_Helicopters[this.count].name] == 4 || (int)AppLevelData.HelicoptersRank[this.Arr_Helicopters[this.count].name] == 5)
        {
            GUI.DrawTexture(new Rect(this.w * 0.71f, this.h * 0.76f, this.w * 0.1f, this.h * 0.1f), this.MissilesTex);
            GUI.DrawTexture(new Rect(this.w * 0.82f, this.h * 0.76f, this.w * 0.1f, this.h * 0.1f), this.BigMissileTex);
            GUI.DrawTexture(new Rect(this.w * 0.655f, this.h * 0.88f, this.w * 0.1f, this.h * 0.1f), this.DropBombsTex);
            GUI.DrawTexture(new Rect(this.w * 0.765f, this.h * 0.88f, this.w * 0.1f, this.h * 0.1f), this.RocketsTex);
            GUI.DrawTexture(new Rect(this.w * 0.875f, this.h * 0.88f, this.w * 0.1f, this.h * 0.1f), this.GunTex);
        }
        // All four sizes of the back button are fractions of the width, so it keeps its shape on
        // any aspect ratio.
        if (GUI.Button(new Rect(this.w * 0.03f, this.w * 0.025f, this.w * 0.25f, this.w * 0.075f), string.Empty, this.BackBtnGUIStyle))
        {
            // Going back resets count to 0, republishes the first helicopter and clears all four
            // pressed flags.
            this.showMainMenu = true;
            this.Arr_Helicopters[this.count].SetActive(false);
            this.count = 0;
            AppLevelData.PlayerHelicopter = this.Arr_Helicopters[this.count].name;
            this.ShareCheck = false;
            this.storeCheck = false;
            this.playCheck = false;
            this.moreCheck = false;
        }
        // Between BeginGroup and EndGroup, rect coordinates are relative to DetailsBox, so the
        // labels below are placed as fractions of the box's own size.
        Rect DetailsBox = new Rect(this.w * 0.02f, this.h * 0.73f, this.w * 0.62f, this.h * 0.25f);
        GUI.BeginGroup(DetailsBox);
        GUI.DrawTexture(new Rect(0, 0, DetailsBox.width, DetailsBox.height), this.DetailsBgTex);
        // TextGUIStyle is shared by every label here and changed before each one, so the order of
        // these assignments decides how each label looks.
        this.TextGUIStyle.fontSize = AppLevelData.GetFontSize(33);
        this.TextGUIStyle.normal.textColor = new Color(0.03f, 0.74f, 0.01f, 1);
        GUI.Label(new Rect(DetailsBox.width * 0.01f, DetailsBox.height * 0.07f, DetailsBox.width, DetailsBox.height), this.HelicopterDesc[this.count, 0], this.TextGUIStyle);
        this.TextGUIStyle.fontSize = AppLevelData.GetFontSize(42);
        this.TextGUIStyle.normal.textColor = Color.white;
        GUI.Label(new Rect(DetailsBox.width * 0.02f, DetailsBox.height * 0.21f, DetailsBox.width * 0.45f, DetailsBox.height), this.HelicopterDesc[this.count, 1], this.TextGUIStyle);
        this.TextGUIStyle.normal.textColor = new Color(0.03f, 0.7f, 0.01f, 1);
        // These label lines pair with the newline-separated values in HelicopterDesc columns 2 and
        // 3, which are drawn at the same height further right.
        GUI.Label(new Rect(DetailsBox.width * 0.02f, DetailsBox.height * 0.5f, DetailsBox.width, DetailsBox.height), "Top Speed: \nRange: \nWeight: ", this.TextGUIStyle);
        GUI.Label(new Rect(DetailsBox.width * 0.51f, DetailsBox.height * 0.5f, DetailsBox.width, DetailsBox.height), "Length: \nEngine: \n", this.TextGUIStyle);
        this.TextGUIStyle.normal.textColor = Color.white;
        GUI.Label(new Rect(DetailsBox.width * 0.25f, DetailsBox.height * 0.5f, DetailsBox.width, DetailsBox.height), this.HelicopterDesc[this.count, 2], this.TextGUIStyle);
        GUI.Label(new Rect(DetailsBox.width * 0.73f, DetailsBox.height * 0.5f, DetailsBox.width, DetailsBox.height), this.HelicopterDesc[this.count, 3], this.TextGUIStyle);
        // Price lines show only while the helicopter is locked; keys and indices pair as BlackHawk
        // 1, Mi24 2, Tiger 3 and F16 4.
        if ((PlayerPrefs.GetInt("BlackHawk") == 0) && (this.count == 1))
        {
            this.TextGUIStyle.fontStyle = FontStyle.Bold;
            this.TextGUIStyle.fontSize = AppLevelData.GetFontSize(26);
            this.TextGUIStyle.normal.textColor = new Color(0.89f, 0.57f, 0.2f);
            GUI.Label(new Rect(DetailsBox.width * 0.51f, DetailsBox.height * 0.75f, DetailsBox.width, DetailsBox.height), "Price: ", this.TextGUIStyle);
            this.TextGUIStyle.normal.textColor = Color.white;
            GUI.Label(new Rect(DetailsBox.width * 0.73f, DetailsBox.height * 0.75f, DetailsBox.width, DetailsBox.height), "$500", this.TextGUIStyle);
        }
        if ((PlayerPrefs.GetInt("Mi24") == 0) && (this.count == 2))
        {
            this.TextGUIStyle.fontStyle = FontStyle.Bold;
            this.TextGUIStyle.fontSize = AppLevelData.GetFontSize(26);
            this.TextGUIStyle.normal.textColor = new Color(0.89f, 0.57f, 0.2f);
            GUI.Label(new Rect(DetailsBox.width * 0.51f, DetailsBox.height * 0.75f, DetailsBox.width, DetailsBox.height), "Price: ", this.TextGUIStyle);
            this.TextGUIStyle.normal.textColor = Color.white;
            GUI.Label(new Rect(DetailsBox.width * 0.73f, DetailsBox.height * 0.75f, DetailsBox.width, DetailsBox.height), "$1000", this.TextGUIStyle);
        }
        if ((PlayerPrefs.GetInt("Tiger") == 0) && (this.count == 3))
        {
            this.TextGUIStyle.fontStyle = FontStyle.Bold;
            this.TextGUIStyle.fontSize = AppLevelData.GetFontSize(26);
            this.TextGUIStyle.normal.textColor = new Color(0.89f, 0.57f, 0.2f);
            GUI.Label(new Rect(DetailsBox.width * 0.51f, DetailsBox.height * 0.75f, DetailsBox.width, DetailsBox.height), "Price: ", this.TextGUIStyle);
            GUI.Button(new Rect(DetailsBox.width * 0.73f, DetailsBox.height * 0.75f, DetailsBox.width, DetailsBox.height), "Share ", this.TextGUIStyle);
        }
        if ((PlayerPrefs.GetInt("F16") == 0) && (this.count == 4))
        {
            this.TextGUIStyle.fontStyle = FontStyle.Bold;
            this.TextGUIStyle.fontSize = AppLevelData.GetFontSize(26);
            this.TextGUIStyle.normal.textColor = new Color(0.89f, 0.57f, 0.2f);
            GUI.Label(new Rect(DetailsBox.width * 0.51f, DetailsBox.height * 0.75f, DetailsBox.width, DetailsBox.height), "Price: ", this.TextGUIStyle);
            this.TextGUIStyle.normal.textColor = Color.white;
            GUI.Label(new Rect(DetailsBox.width * 0.73f, DetailsBox.height * 0.75f, DetailsBox.width, DetailsBox.height), "1000 Coins", this.TextGUIStyle);
        }
        GUI.EndGroup();
        // The else-if chain draws at most one lock button, and short-circuit evaluation calls
        // GUI.Button only when the ownership key is 0 and count matches, so owned helicopters get
        // no button.
        if ((PlayerPrefs.GetInt("BlackHawk") == 0) && ((this.count == 1) && GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.18f, Screen.height * 0.26f), string.Empty, this.LockedTex)))
        {
            // A purchase needs the full price: with TotalDoller 700 it leaves 200 and marks
            // BlackHawk owned, while with 400 nothing changes.
            if (PlayerPrefs.GetInt("TotalDoller") >= 500)
            {
                PlayerPrefs.SetInt("TotalDoller", PlayerPrefs.GetInt("TotalDoller") - 500);
                PlayerPrefs.SetInt("BlackHawk", 1);
                PlayerPrefs.Save();
                // Removing count from LockedArray keeps the in-memory list in step with
                // PlayerPrefs, so main menu browsing stops skipping this helicopter. IndexOf finds
                // it when the object at this index is named with this key.
                this.LockedArray.RemoveAt(this.LockedArray.IndexOf(this.count));
            }
        }
        else if ((PlayerPrefs.GetInt("Mi24") == 0) && ((this.count == 2) && GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.18f, Screen.height * 0.26f), string.Empty, this.LockedTex)))
        {
            if (PlayerPrefs.GetInt("TotalDoller") >= 1000)
            {
                PlayerPrefs.SetInt("TotalDoller", PlayerPrefs.GetInt("TotalDoller") - 1000);
                PlayerPrefs.SetInt("Mi24", 1);
                PlayerPrefs.Save();
                this.LockedArray.RemoveAt(this.LockedArray.IndexOf(this.count));
            }
        }
        else if ((PlayerPrefs.GetInt("Tiger") == 0) && ((this.count == 3) && GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.18f, Screen.height * 0.26f), string.Empty, this.ShareToUnLockedTex)))
        {
            SocialNetworks.ShareURL("Gunship AirStrike", "https://play.google.com/store/apps/details?id=com.weltafen.gunshipairstrike");
            PlayerPrefs.SetInt("Tiger", 1);
            PlayerPrefs.Save();
            this.LockedArray.RemoveAt(this.LockedArray.IndexOf(this.count));
        }
        else if ((PlayerPrefs.GetInt("F16") == 0) && ((this.count == 4) && GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.18f, Screen.height * 0.26f), string.Empty, this.LockedTex)))
        {
            // Index 4 is paid for with coins, not dollars.
            if (PlayerPrefs.GetInt("TotalCoins") >= 1000)
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);
                PlayerPrefs.SetInt("F16", 1);
                PlayerPrefs.Save();
                this.LockedArray.RemoveAt(this.LockedArray.IndexOf(this.count));
            }
        }
        // Store browsing moves one step at a time without skipping locked helicopters, so they can
        // be viewed and bought; only the other objects are deactivated here, and Update activates
        // the new one.
        if ((this.count != 0) && GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.2f), string.Empty, this.PrevGUIStyle))
        {
            if (this.count > 0)
            {
                --this.count;
            }
            for (int a = 0; a < this.Arr_Helicopters.Length; ++a)
            {
                if (a != this.count)
                {
                    this.Arr_Helicopters[a].SetActive(false);
                }
            }
        }
        // Next is hidden at the last array index, and count never passes 4, which keeps it inside
        // HelicopterDesc's five rows.
        if ((this.count != (this.Arr_Helicopters.Length - 1)) && GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.2f), string.Empty, this.NextGUIStyle))
        {
            if (this.count < 4)
            {
                ++this.count;
            }
            for (int b = 0; b < this.Arr_Helicopters.Length; ++b)
            {
                if (b != this.count)
                {
                    this.Arr_Helicopters[b].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Draws a full-screen backdrop, then the title and the Yes and No buttons inside
    /// DialogBoxRect; Yes quits the application and No returns to the main menu.
    /// </summary>
    public virtual void ExitDialog()
    {
        GUI.DrawTexture(new Rect(0, 0, this.w, this.h), this.DialogBgTex);
        GUI.BeginGroup(this.DialogBoxRect);
        GUI.DrawTexture(new Rect(0, 0, this.DialogBoxRect.width, this.DialogBoxRect.height), this.ExitTex);
        // Button heights are fractions of the box width, like the box's own height, so the buttons
        // keep their shape.
        if (GUI.Button(new Rect(this.DialogBoxRect.width * 0.25f, this.DialogBoxRect.height * 0.5f, this.DialogBoxRect.width * 0.2f, this.DialogBoxRect.width * 0.1f), string.Empty, this.YesBtnStyle))
        {
            Application.Quit();
        }
        if (GUI.Button(new Rect(this.DialogBoxRect.width * 0.53f, this.DialogBoxRect.height * 0.5f, this.DialogBoxRect.width * 0.2f, this.DialogBoxRect.width * 0.1f), string.Empty, this.NoBtnStyle))
        {
            this.showMainMenu = true;
            this.showExit = false;
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Loads every menu, store and dialog texture from Resources into the styles and fields; it
    /// reads w and h, so Start calls it after caching them.
    /// </summary>
    public virtual void PositionsAndTextureLoaded()
    {
        this.PlayGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/play_off");
        this.StoreGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/store_off");
        this.MoreGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/more_off");
        this.ShareGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/share_off");
        this.SoundGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/sound_on");
        this.NextGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Next_off");
        this.NextGUIStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Next_on");
        this.NextGUIStyle.active.background = (Texture2D)Resources.Load("MainMenu/Next_on");
        this.PrevGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Prev_off");
        this.PrevGUIStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Prev_on");
        this.PrevGUIStyle.active.background = (Texture2D)Resources.Load("MainMenu/Prev_on");
        this.ShareOff = (Texture2D)Resources.Load("MainMenu/share_off");
        this.ShareOn = (Texture2D)Resources.Load("MainMenu/share_on");
        this.storeOff = (Texture2D)Resources.Load("MainMenu/store_off");
        this.storeOn = (Texture2D)Resources.Load("MainMenu/store_on");
        this.playOff = (Texture2D)Resources.Load("MainMenu/play_off");
        this.playOn = (Texture2D)Resources.Load("MainMenu/play_on");
        this.moreOff = (Texture2D)Resources.Load("MainMenu/more_off");
        this.moreOn = (Texture2D)Resources.Load("MainMenu/more_on");
        this.BackBtnGUIStyle.normal.background = (Texture2D)Resources.Load("SelectionMenu/back_off");
        this.BackBtnGUIStyle.hover.background = (Texture2D)Resources.Load("SelectionMenu/back_on");
        this.BackBtnGUIStyle.active.background = (Texture2D)Resources.Load("SelectionMenu/back_on");
        this.MissilesTex = (Texture2D)Resources.Load("StoreMenu/Missils_icon");
        this.RocketsTex = (Texture2D)Resources.Load("StoreMenu/BigGun_Icons");
        this.GunTex = (Texture2D)Resources.Load("StoreMenu/Gun_Icon");
        this.DropBombsTex = (Texture2D)Resources.Load("StoreMenu/DropBombs_icon");
        this.BigMissileTex = (Texture2D)Resources.Load("StoreMenu/Big_Missile_Icon");
        this.DetailsBgTex = (Texture2D)Resources.Load("StoreMenu/store_dialog");
        this.LockedTex.normal.background = (Texture2D)Resources.Load("StoreMenu/Locklarge");
        this.ShareToUnLockedTex.normal.background = (Texture2D)Resources.Load("StoreMenu/ShareToUnlock");
        // A centered box 0.7w wide and 0.35w tall; with w=1280 and h=720 it is 896 by 448 at
        // x=192, y=136.
        this.DialogBoxRect = new Rect(this.w * 0.5f - this.w * 0.35f, this.h * 0.5f - this.w * 0.175f, this.w * 0.7f, this.w * 0.35f);
        this.DialogBgTex = (Texture2D)Resources.Load("GamePlay/dialog_bg");
        this.ExitTex = (Texture2D)Resources.Load("MainMenu/Exit_title");
        this.YesBtnStyle.normal.background = (Texture2D)Resources.Load("MainMenu/tick_off");
        this.YesBtnStyle.hover.background = (Texture2D)Resources.Load("MainMenu/tick_on");
        this.YesBtnStyle.active.background = (Texture2D)Resources.Load("MainMenu/tick_on");
        this.NoBtnStyle.normal.background = (Texture2D)Resources.Load("MainMenu/cross_off");
        this.NoBtnStyle.hover.background = (Texture2D)Resources.Load("MainMenu/cross_on");
        this.NoBtnStyle.active.background = (Texture2D)Resources.Load("MainMenu/cross_on");
    }

    /// <summary>
    /// Fills rows 0 to 4 in Arr_Helicopters order; in columns 2 and 3 each newline-separated value
    /// lines up with one label line in StoreUI.
    /// </summary>
    public virtual void HelicopterDetails()
    {
        this.HelicopterDesc[0, 0] = "Apache";
        this.HelicopterDesc[0, 1] = "Apache is a four-blade, twin-engine attack helicopter with tailwheel-type \nlanding gear arrangement.";
        this.HelicopterDesc[0, 2] = "293 km/h \n2220 km \n4,218 kg";
        this.HelicopterDesc[0, 3] = "18 \nTurboshaft";
        this.HelicopterDesc[1, 0] = "Black Hawk";
        this.HelicopterDesc[1, 1] = "The Sikorsky UH-60 Black Hawk is a four-bladed,twin-engine, medium-lift \nutility helicopter.";
        this.HelicopterDesc[1, 2] = "294 km/h \n2,220 km \n4,819 kg";
        this.HelicopterDesc[1, 3] = "19.76 m\nT700";
        this.HelicopterDesc[2, 0] = "Mi-24";
        this.HelicopterDesc[2, 1] = "The Mi-24 is a large helicopter gunship, attack helicopter and low-capacity\ntroop transport.";
        this.HelicopterDesc[2, 2] = "332 km/h \n450 km \n8,500 kg";
        this.HelicopterDesc[2, 3] = "17\nLHTEC T800";
        this.HelicopterDesc[3, 0] = "Tiger";
        this.HelicopterDesc[3, 1] = "The Eurocopter Tiger is four-bladed, twin-engined attack helicopter which\nfirst entered service in 2003. In Germany it's known as Tiger.";
        this.HelicopterDesc[3, 2] = "290 km/h \n800 km \n3060 kg";
        this.HelicopterDesc[3, 3] = "16 m \nMTR-390";
        this.HelicopterDesc[4, 0] = "F-16";
        this.HelicopterDesc[4, 1] = "F-16 Fighting Falcon is a single-engine multirole fighter aircraft \noriginally developed by General Dynamics.";
        this.HelicopterDesc[4, 2] = "2175 km/h \n4220 km \n8570 kg";
        this.HelicopterDesc[4, 3] = "15 m \nF110-GE-100";
    }

    /// <summary>
    /// LockedArray holds boxed ints and Contains compares them by value, so a plain int index
    /// matches.
    /// </summary>
    public virtual bool islocked(int index)
    {
        return this.LockedArray.Contains(index);
    }

    public virtual void Main()
    {
    }
}
