/*
 * Builds the level map and scrolls it. Awake instantiates theme pieces until they hold enough
 * LoadThisLevel children for the static totallevels, which must be set before then. It numbers the
 * regular and daily-challenge levels, sets their locks from the unlocked counts in PlayerPrefs,
 * and puts the camera and marker icon on the current level. Update turns horizontal mouse drags
 * into camera scrolling with decaying momentum, clamped between MinVal and MaxVal. When a new
 * level has been reached, MoveIcon animates the marker there, then moveIconPos and showTargetPopup
 * run on timers.
 */
using UnityEngine;
using System.Collections.Generic;

public class LController : MonoBehaviour 
{
	// Delegate for unlocking levels with facebook
	public delegate void lvlSetup ();
	/// <summary>
	/// Raised by callLvlUnlockData, which rereads the unlocked count from PlayerPrefs right after
	/// the handlers return.
	/// </summary>
	public static event lvlSetup lvlUnlockSetupEvent;
	bool onpress;
	float xdiff=0f;
	float initx;
	public List <GameObject>pieces=new List<GameObject>();
	public float distance_to_attach=32.65f;
	
	/// <summary>
	/// Level objects in number order, so level n sits at index n-1; filled by AssignLevs.
	/// </summary>
	private List<GameObject> levels=new List<GameObject>();
	private List<GameObject> Dclevels=new List<GameObject>();
	public static int totallevels;
	Vector3 camdif=new Vector3();
	Vector3 initposi=new Vector3();
	Vector3 diff=new Vector3();
    bool isMoving;
    public GameObject levelCam;
	/// <summary>
	/// Camera scroll per frame in world units; set from the drag, then decays while released.
	/// </summary>
	float offset=0.0023f;
	Vector3 speed=new Vector3(0,2,0);
	/// <summary>
	/// Next number for AssignLevs to hand out; it runs on across pieces.
	/// </summary>
	int no=1;
	public static LController obj;
	
	public GameObject[] Ls_PointerPosi;
	int index;
	Vector3 focus_dist;
	
	public GameObject MovingIcon1;
	private int currentLevel;
	public static bool isnextClicked;
	private bool checkCurrentlevel;
	public static bool lcpause;
	
	public GameObject Header;
	public GameObject Clouds;
    public bool unlockLvlsWithFB;
	public static bool isEnabled=true;
	public static bool directClick=true;
	
	public float MinVal;
	[HideInInspector]
	public float MaxVal;
	public float BGStartVal;
	public float PathStartVal;
	public float BGDistance;
	public float PathDistance;
	
	[HideInInspector]
	public float CameraOccupancy=8;
	public GameObject[] Themes;
	public GameObject[] BG;
	public GameObject[] DaillyLevels=new GameObject[20];
	private int Dcno=1;
	public static bool ChallengeMode;
	
	void Awake()
	{
		// Static handle that showTargetPopup uses.
		obj=this;
        unlockLvlsWithFB = false;

		if(SliderControlHorizontal.mee)
		{
			SliderControlHorizontal.mee.HideMe();
		}

		NewStart();

	}

	void Start()
	{
	}
    
	
	
	public void HidePieces()
	{	
		MovingIcon1.SetActive(false);
	}
	public void ShowPieces()
	{
		if(Header)
			Header.SetActive(true);
		if(Clouds)
			Clouds.SetActive(false);

		MovingIcon1.SetActive(true);
	}

	void CallInAwake()
	{
		StarsStringSet ();
	}

	void NewStart()
	{
		StarsStringSet ();
		bar.StarCount=0;
		index=0;
		Ls_PointerPosi = new GameObject[totallevels];
        isEnabled = true;
		int lastPiece =0;
		// no_levels starts with the levels in the first preset piece. For example, with 10 levels
		// in every piece and totallevels 35, the count goes 10, 20, 30, 40, so three pieces are
		// added.
		int no_levels=pieces[lastPiece].GetComponentsInChildren<LoadThisLevel>().Length;
		int themeIndex=0;
		//Backgrounds
		while(no_levels<totallevels)
		{
			// themeIndex advances only every third piece, so each theme repeats; with two themes it
			// wraps back to 0.
			themeIndex%=Themes.Length;
			GameObject myObj = Instantiate(Themes[themeIndex]);
	    	// Pieces sit side by side along x, each PathDistance after the last.
	    	myObj.transform.position=new Vector3(PathStartVal,0,0);
			pieces.Add(myObj);
			PathStartVal+=PathDistance;
			lastPiece++;
			//For placing the caves
			if(pieces.Count%3==0)
			{
				// Every third piece (count 3, 6, ...) lowers its RightCave to local y 0.16 and
				// moves on to the next theme.
				Transform temp=pieces[pieces.Count-1].transform.FindChild("RightCave");
				if(temp)
				{
					Vector3 newPos=temp.localPosition;
					newPos.y=0.16f;
					temp.localPosition=newPos;
				}
				themeIndex+=1;				
			}
			if((pieces.Count%3)!=1)
			{
				// LeftCave stays only where the count leaves remainder 1 (4, 7, ...).
				Transform temp=pieces[pieces.Count-1].transform.FindChild("LeftCave");
				if(temp)
				{
					temp.gameObject.SetActive(false);
				}
			}
		
			no_levels+=pieces[lastPiece].GetComponentsInChildren<LoadThisLevel>().Length;
		}
		// PathStartVal already points one step past the last piece, so this is that piece's x plus
		// CameraOccupancy; start 0, distance 20, three placed gives 40+8=48.
		MaxVal=PathStartVal-PathDistance+CameraOccupancy;
		for (int i=0;i<pieces.Count;i++)
		{
			AssignLevs(pieces[i]);
		}

		for (int i=0;i<DaillyLevels.Length;i++) 
		{
			// Challenge levels get their own numbering from 1.
			AssignChallengeLevs(DaillyLevels[i]);
		}



		for (int j=0; j<levels.Count; j++) 
		{
			if(j>=totallevels)
			{
				break;
			}

			levels[j].GetComponent<LoadThisLevel>().starSetupFun();
		}

		// A fresh install has no saved count yet: level 1 is open.
		if (!PlayerPrefs.HasKey(StoreManager.levelsUnlockedStr))
			PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 1);
        // The unlocked count doubles as the highest open level.
        currentLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
	
		checkCurrentlevel = true;

		for(int i=0;i<levels.Count;i++)
		{
			levels[i].GetComponent<LoadThisLevel>().starSetupFun();
			// Indexes below the count are open: with 3, Level1 to Level3 open and Level4 on are
			// locked.
			if (i < PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr))
            {
                levels[i].GetComponent<LoadThisLevel>().isLocked= false;
            }
            else
            {
                levels[i].GetComponent<LoadThisLevel>().isLocked = true;
			}
			
			levels[i].GetComponent<LoadThisLevel>().CheckLocks();
            
		}
		for(int i=0;i<Dclevels.Count;i++)
        {
			// No default is written for this key, so when it is missing GetInt returns 0 and every
			// challenge level is locked.
			if (i < PlayerPrefs.GetInt(StoreManager.levelsUnlockedDaillyChallenge))
            {
				Dclevels[i].GetComponent<LoadThisLevel>().isLockedDcm = false;
            }
            else
            {
				Dclevels[i].GetComponent<LoadThisLevel>().isLockedDcm = true;
			}
			
			Dclevels[i].GetComponent<LoadThisLevel>().CheckChallengeLocks();
            
		}


		ShowPieces();
		// The camera and marker start on the highest open level.
		StandOnLevel (currentLevel);
	}

	/// <summary>
	/// Keeps the saved stars string at one character per level by padding it with '0', e.g. "312"
	/// with 5 levels becomes "31200"; longer strings are left alone. After padding, a logged-in
	/// player's stars are uploaded if the Parse user lacks the key, and otherwise pulled from
	/// Parse.
	/// </summary>
	public static void StarsStringSet()
	{
		string charString = string.Empty;
		char[] tempArray = PlayerPrefs.GetString(StoreManager.levelstarsStr,string.Empty).ToCharArray ();
		if(totallevels>tempArray.Length)
		{
			for (int i=0; i< totallevels; i++ ){
				if(i<tempArray.Length)
				{
					charString+=tempArray[i];
				}
				else
				{
					charString+='0';
				}
			}	
			PlayerPrefs.SetString(StoreManager.levelstarsStr,charString);
			
			if(InitializeParseUser.mee  && Facebook.Unity.FB.IsLoggedIn )
			{
				if (!Parse.ParseUser.CurrentUser.ContainsKey(StoreManager.levelstarsStr))
	                InitializeParseUser.mee.saveUserDataToParse(StoreManager.levelstarsStr, charString);
	            else
					InitializeParseUser.mee.SetStarsFromParse ();
			}
		}
	}
	public void StandOnLevel(int no)
	{
        Debug.Log("------ StandOnLevel ------- 11111 ::" + no);
        // Only the upper bound is checked here: NewStart saves a count of 1 on a fresh install.
        if(no> totallevels)
            return;
        Debug.Log("------ StandOnLevel ------- 22222 ::" + no);
        Vector3 focus_dist = levelCam.transform.position;
		// Only x changes, so the camera keeps its height and depth.
		focus_dist.x=levels[no-1].transform.position.x;
		levelCam.transform.position=focus_dist;
		if(Facebook.Unity.FB.IsLoggedIn)
		{
			MovingIcon1.GetComponent<FBFriendLevelSelection>().ProfilePic.material.mainTexture = GameStateManager.UserTexture;
		} 
		// After a win (isnextClicked and Maxlevelplayed) the marker travels from the previous
		// level; otherwise it is placed straight on currentLevel, not on the level passed in.
		if(currentLevel>1)
			{
			if(isnextClicked && WinningConditions.Maxlevelplayed)
				{
					MoveIcon(MovingIcon1,currentLevel-1 ,currentLevel,true);
				}
				else
				{
					MoveIcon(MovingIcon1,currentLevel,currentLevel);
					WinningConditions.Maxlevelplayed=false;
				}
			}
		else
		{
			MoveIcon(MovingIcon1,1,1);
			WinningConditions.Maxlevelplayed=false;
			
		}
		
		// Cleared so a later call places the marker without animating.
		isnextClicked=false;
	}
	
	

	/// <summary>
	/// Places fc over the from-level's number label and, for a new level, tweens it along a
	/// three-point path through the midpoint to the target label. Numbers below 1 become 1.
	/// </summary>
	public void MoveIcon(GameObject fc,int frm_no,int to_lno,bool isnewlevel= false)
	{
        Debug.Log("--------- MoveIcon 1111111111::"+isnewlevel);
        if(frm_no<1)
			frm_no=1;
		if(to_lno<1)
			to_lno=1;
		
		
		Vector3 temp =levels[frm_no-1].transform.FindChild("Lev_No").position + new Vector3(0,0,-0.3f);
		// Setting z to -4 replaces the -0.3 offset added above.
		temp.z = -4;
		fc.transform.position = temp;
		tmppos = levels[to_lno-1].transform.FindChild("Lev_No").position;
		tmppos.z = -4;
		Vector3 mid =new Vector3((temp.x+tmppos.x)/2,(temp.y+tmppos.y)/2,-10);

		if(isnewlevel)
			iTween.MoveTo(fc,iTween.Hash("path",new Vector3[]{temp,mid,tmppos},"time",1.5,"delay",0f,"easeType",iTween.EaseType.easeOutSine));
		if(isnewlevel)
        {
			// Runs 2 s later, after the 1.5 s tween has ended.
			Invoke("moveIconPos",2.0f);
		}
		else
		{
            Debug.Log("------ before call checkAchievements 11111111");
            GSConfig.CheckAchievments();
        }
	}
	Vector3 tmppos;
	/// <summary>
	/// Rereads the unlocked count, pulses that level by scaling it from 1.5, rechecks its lock, and
	/// opens the target board half a second later.
	/// </summary>
	void moveIconPos()
    {
        Debug.Log("------ moveIconPos-----");
        this.currentLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);

        Debug.Log("dev currentLevel:=" + currentLevel);
        iTween.ScaleFrom(this.levels[currentLevel - 1], iTween.Hash("x", 1.5, "y", 1.5, "time", 0.3, "easetype", iTween.EaseType.easeOutCirc));
        levels[currentLevel - 1].GetComponent<LoadThisLevel>().CheckLocks();
        Invoke("showTargetPopup", 0.5f);
        Debug.Log("------ before call checkAchievements 2222222");
        GSConfig.CheckAchievments();
    }
    /// <summary>
    /// Hides the marker and passes the level number to the parser and LoadThisLevel; the board is
    /// shown only when TargetBoard's powerupUnlock is false.
    /// </summary>
    void showTargetPopup()
    {
        obj.HidePieces();
        MironoLevelParserXML.currentLevel = currentLevel;
        LoadThisLevel.lvlnum = currentLevel;
        if (!TargetBoard.obj.powerupUnlock)
        {
            TargetBoard.obj.ShowElements(currentLevel);
            WinningConditions.Maxlevelplayed = false;
        }
    }
	/// <summary>
	/// Straight x/y tween over 2 s after a 1 s delay; z stays at the from-label's depth.
	/// </summary>
	public void MoveIcon(GameObject fc,int frm_no,int to_lno,float bufferZ)
	{
        
        if(frm_no<1)
            frm_no=1;
        if(to_lno<1)
			to_lno=1;

		fc.transform.position = levels[frm_no-1].transform.FindChild("Lev_No").position;
		Vector3 temp = levels[to_lno-1].transform.FindChild("Lev_No").position;
		iTween.MoveTo(fc,iTween.Hash("x",temp.x,"y",temp.y,"time",2,"delay",1,"easeType",iTween.EaseType.easeOutSine));		
	}
	
	/// <summary>
	/// A piece with 4 levels after 10 already numbered gets Level11 to Level14.
	/// </summary>
	void AssignLevs(GameObject pce)
	{
		LoadThisLevel[] lvlS=pce.GetComponentsInChildren<LoadThisLevel>();
		foreach (LoadThisLevel item in lvlS) 
		{
			GameObject item_go = item.gameObject;
			item_go.name="Level"+no;
			exSpriteFont text = item_go.transform.FindChild("Lev_No").GetComponent<exSpriteFont>();
			text.text = no.ToString();
			text.Commit();
			item.clevel=no;
			levels.Add(item_go);
			no++;
			
		}
	}
	void AssignChallengeLevs(GameObject pce)
	{
		LoadThisLevel[] lvlS=pce.GetComponentsInChildren<LoadThisLevel>();
		foreach (LoadThisLevel item in lvlS) 
		{
			GameObject item_go = item.gameObject;
			item_go.name="Level"+Dcno;
			exSpriteFont text = item_go.transform.FindChild("Lev_No").GetComponent<exSpriteFont>();
			text.text = Dcno.ToString();
			text.Commit();
			exSpriteFont coinsText = item_go.transform.FindChild("Coins").GetComponent<exSpriteFont>();
			// LcAnim.DailyChallengeMoney needs an entry for each challenge level, read at Dcno-1.
			coinsText.text = LcAnim.DailyChallengeMoney[Dcno-1].ToString();
			coinsText.Commit();

			item.clevel=Dcno;
			Dclevels.Add(item_go);
			Dcno++;
			
		}
	}
	
	// Update is called once per frame
	void Update()
	{

		if (MovingIcon1.activeInHierarchy) 
		{
			// Runs once per set flag, and only while a handler is subscribed; otherwise the flag
			// waits for a later frame.
			if((unlockLvlsWithFB) && lvlUnlockSetupEvent!=null)
			{
				print("---- call to lvl unlock data ------");
				callLvlUnlockData();
				unlockLvlsWithFB=false;
			}
		}

		// Paused or disabled: no scrolling, though the FB check above still runs.
		if (lcpause || isEnabled==false)
			return;
		if(Input.GetMouseButtonDown(0))
		{
			onpress=true;
			initx=Input.mousePosition.x;
		}
		if(Input.GetMouseButtonUp(0))
		{
			onpress=false;
		}
		if(onpress)
		{
			xdiff=Input.mousePosition.x-initx;
			initx=Input.mousePosition.x;
			// A 50 px move in one frame gives 0.65 units; after release it shrinks 5% per frame,
			// 0.65 then 0.6175.
			offset = xdiff * 0.013f;
		}
		else
		{
			offset=offset*0.95f;
		}
		levelCam.transform.Translate(-offset,0f,0f);
		// Movement faster than 0.05 marks the touch as a drag; directClick is not set back to true
		// here.
		if((offset>0.05f) || (offset<-0.05f))
		{
			directClick=false;
		}
		// Both clamps run after the move, so the camera never rests outside MinVal to MaxVal.
		if(levelCam.transform.position.x<MinVal)
		{
			levelCam.transform.position=new Vector3(MinVal,levelCam.transform.position.y,levelCam.transform.position.z);
		}
		if(levelCam.transform.position.x>MaxVal)
		{
			levelCam.transform.position=new Vector3(MaxVal,levelCam.transform.position.y,levelCam.transform.position.z);
		}
	}


	public void callLvlUnlockData()
	{
		if(lvlUnlockSetupEvent!=null)
		{
			// After the handlers run, the new unlocked count sets the camera and marker, then
			// boosters unlock.
			lvlUnlockSetupEvent();
			currentLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
			StandOnLevel(currentLevel);
			if (TargetBoard.obj)
			{
				TargetBoard.obj.UnlockBoosters();
			}
			
		}
	}
}
