/*
 * Tracks fifteen trophies, shows them in a four-slot scrolling list, and runs the game-over lives
 * and rewarded-video retry flow. Start hands the flag array to SaveAndLoadStatusController, which
 * loads the save file into it or creates the file. Each frame, Update checks the unlock
 * conditions, reads the level and game-over state from EngineController, and redraws the list when
 * the scrollbar has moved. An unlock sets its flag, shows the popup, redraws the list and rewrites
 * the save file.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArchiviementControl : MonoBehaviour {

	public Sprite[] imageTrophies;
	public int actualLevel =0;
	public int enemyDestroyed=0;
	public int enemyRWBotDestroyed=0;
	public int obstacleDestroyed = 0;
	public float timeToPlayInSecond=0;
	public int numberShowAdsVideo=0;
	public int numberGameOver=0;
	public float score=0;
	public int actualSession=0;
	public bool isADSvideoView = false;
	private PopUpArchiviement popUP;
	private EngineController engineScript;
	private bool isGameOver=false;
	private int _indexScrollPosition =0;
	private SaveAndLoadStatusController saveLoadStatus;

	private Scrollbar scroll;
	private float _lastScrollValue=0f;
	private int slideArchiviementPosition=0;
	/// <summary>
	/// Each caption's index is the id passed to setArchiviement and its slot in
	/// _archiviementsStatus, so this order must match the checks in manageArchiviements and the
	/// order of the saved flags.
	/// </summary>
	private string[] _archiviements = new string[] {
		
		// friendly archiviements
		"play the game for 5 minutes",
		"view ads video at least once",
		"complete first 3 levels never die",
		"destroy 20 enemys never die",
		"destroy 10 obstacles with shield",
		"earn 40000 points",
		"complete session 1",
		"complete session 2",
		"earn 120000 points",
		"destroy 10 rwBot",

		// hard to hard archiviement
		"complete session 1 never die",
		"complete session 2 never die",
		"play the game for 15 minutes",
		"complete 8 levels never die",
		"complete 14 levels never die"

	};

	

	/// <summary>
	/// One flag per caption. Its length sets the number of scrollbar steps and where the list ends.
	/// </summary>
	private bool[] _archiviementsStatus = new bool[15];

	public int numArchiviement = 15;

	private int adsGameOver = 0;
	public int MAX_ADS_GAMEOVER = 5;
	public int numberLives=0;
	public bool session1Complete=false;
	public bool session2Complete=false;

	private bool firstLoad=true;

	private static string TROPHIE_ICON="imtTrophie";
	private static string TROPHIE_TEXT="txtArch";
	private static string SCROLLBAR="Scrollbar";
	private bool isAdsView=false;
	private bool isDesktopVersion=false;


	// Use this for initialization
	void Start () {
		firstLoad=true;

		popUP = GameObject.Find(GameConstants.OBJ_ARCHIVIEMENT_POPUP).GetComponent<PopUpArchiviement>();
		engineScript = GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController>();


		saveLoadStatus = new SaveAndLoadStatusController ();
		scroll = GameObject.Find (SCROLLBAR).GetComponent<Scrollbar>();

		// This passes the array itself, so readDataInfo fills it in place. On a first run, the
		// all-false flags are written as the new save.
		saveLoadStatus.trofeiStatus = _archiviementsStatus;

		if (!saveLoadStatus.isFileSavePresent ()) {
			saveLoadStatus.saveDataInfo ();
		} else {
			saveLoadStatus.readDataInfo();
		}


		_archiviementsStatus = saveLoadStatus.trofeiStatus;
		// With 15 trophies the handle is 0.15 of the bar and snaps in 15 steps. A value of 1 is
		// the top, which matches list position 0.
		scroll.size =_archiviementsStatus.Length/100f;
		scroll.value =1f;
		scroll.numberOfSteps =_archiviementsStatus.Length;
		_lastScrollValue =scroll.value;

		numberLives = MAX_ADS_GAMEOVER+1;
		GameObject.Find(GameConstants.BTN_VIDEOREWARD).transform.localScale =new Vector3(0,0,0);
		isDesktopVersion=false;
	}

	/// <summary>
	/// Only the first four trophies reach slots 1 to 4, because the loop walks every caption but
	/// the switch handles positions 0 to 3 only. The method then resets the position and the
	/// scrollbar to the top, so every unlock also scrolls the list back to the start.
	/// </summary>
	private void initArchiviement()
	{

		Sprite tmpSprite = null;
		slideArchiviementPosition=0;
		for (int i = 0; i < _archiviements.Length; i++) {


			if (!_archiviementsStatus[i]) {
				tmpSprite = imageTrophies[0];
			} else {
				tmpSprite =imageTrophies[1];
			}

			switch(slideArchiviementPosition)
			{

			case 0:
					GameObject.Find(TROPHIE_ICON+(slideArchiviementPosition+1)).GetComponent<Image>().sprite =tmpSprite;
					GameObject.Find(TROPHIE_TEXT+(slideArchiviementPosition+1)).GetComponent<Text>().text =_archiviements[i];
					break;
			case 1:
					GameObject.Find(TROPHIE_ICON+(slideArchiviementPosition+1)).GetComponent<Image>().sprite =tmpSprite;
					GameObject.Find(TROPHIE_TEXT+(slideArchiviementPosition+1)).GetComponent<Text>().text =_archiviements[i];
					break;
			case 2:
					GameObject.Find(TROPHIE_ICON+(slideArchiviementPosition+1)).GetComponent<Image>().sprite =tmpSprite;
					GameObject.Find(TROPHIE_TEXT+(slideArchiviementPosition+1)).GetComponent<Text>().text =_archiviements[i];
					break;
			case 3:
					GameObject.Find(TROPHIE_ICON+(slideArchiviementPosition+1)).GetComponent<Image>().sprite =tmpSprite;
					GameObject.Find(TROPHIE_TEXT+(slideArchiviementPosition+1)).GetComponent<Text>().text =_archiviements[i];
					break;


				
			}

			slideArchiviementPosition++;

		}

		slideArchiviementPosition=0;
		scroll.value =1f;
		_lastScrollValue =scroll.value;

	}

	// Update is called once per frame
	void Update () {
		
		// Unlock checks run first, so they use the counters that getInfoGame updated on the
		// previous frame.
		manageArchiviements();
		getInfoGame();
		manageList();

	}


	/// <summary>
	/// The window moves one trophy for each frame in which the scrollbar value changed, however
	/// large the change was. A lower value moves the position up, a higher value moves it down, and
	/// it stops at 0. When the window runs past the last trophy, the first empty slot shows the
	/// locked sprite and "?????" and the loop stops, leaving later slots unchanged; for example,
	/// position 13 fills slots 1 and 2 with trophies 13 and 14, and slot 3 gets "?????".
	/// </summary>
	private void manageList()
	{
		Debug.Log("index Archiviement = "+slideArchiviementPosition);

		if(_lastScrollValue!=scroll.value)
		{
			if(_lastScrollValue  >scroll.value)
			{
				slideArchiviementPosition++;
				Debug.Log("incremento++");
				if(slideArchiviementPosition>=_archiviementsStatus.Length)
					slideArchiviementPosition =_archiviementsStatus.Length;
			}
			else
			{
				slideArchiviementPosition--;
				if(slideArchiviementPosition<=0)
					slideArchiviementPosition=0;
			}

			_lastScrollValue = scroll.value;
			Sprite spriteToShow= null;

			int incrementIndex=0;

			incrementIndex+= slideArchiviementPosition;
			for(int i=0;i<=3;i++)
			{
				Debug.Log("incremento "+incrementIndex);
				if(incrementIndex>=_archiviementsStatus.Length)
				{
					GameObject.Find(TROPHIE_ICON+(i+1)).GetComponent<Image>().sprite =imageTrophies[0];
					GameObject.Find(TROPHIE_TEXT+(i+1)).GetComponent<Text>().text ="?????";
					break;
				}

				if (!_archiviementsStatus[incrementIndex]) {
					spriteToShow = imageTrophies[0];
				
				} else {
					spriteToShow =imageTrophies[1];
				}

				GameObject.Find(TROPHIE_ICON+(i+1)).GetComponent<Image>().sprite =spriteToShow;
				GameObject.Find(TROPHIE_TEXT+(i+1)).GetComponent<Text>().text =_archiviements[incrementIndex];

				incrementIndex++;
				if(incrementIndex>_archiviementsStatus.Length)
				{
					incrementIndex=_archiviementsStatus.Length;
					GameObject.Find(TROPHIE_ICON+(i+1)).GetComponent<Image>().sprite =null;
					GameObject.Find(TROPHIE_TEXT+(i+1)).GetComponent<Text>().text ="";
					break;
				}
			}
			


		}
	}


	/// <summary>
	/// The isGameOver flag marks entering and leaving the engine's game-over state, so each game
	/// over is counted once however many frames it lasts.
	/// </summary>
	private void getInfoGame()
	{
		actualLevel =engineScript.level;

		if(!isGameOver && engineScript.showGameOver)
		{
			isGameOver=true;


			// These counters restart on every game over, so the 20-enemy and 10-obstacle trophies
			// need those totals within a single life.
			enemyDestroyed =0;
			obstacleDestroyed=0;
			++numberGameOver;
			++adsGameOver;
			 --numberLives;
			// With MAX_ADS_GAMEOVER at 5, game overs one to five show 5, 4, 3, 2 and 1 lives left.
			// The sixth makes adsGameOver 6, hides the retry button and switches to the video
			// retry.
			if(adsGameOver>MAX_ADS_GAMEOVER)
			{
				GameObject.Find (GameConstants.OBJ_BTNRETRY).transform.localScale =new Vector3(0,0,0);

				if(!isAdsView && !isDesktopVersion)
				{
					GameObject.Find (GameConstants.OBJ_TXTGAMEOVER).GetComponent<Text> ().text = "Game Over \n watch video to retry!";
					GameObject.Find (GameConstants.OBJ_BTNRETRY).GetComponentInChildren<Text>().text ="ADS Retry";
					GameObject.Find("tapUI").GetComponent<TapController>().isActivateADSReward =true;
					GameObject.Find(GameConstants.BTN_VIDEOREWARD).transform.localScale =new Vector3(1,1,1);

					// When videoGameOver returns false, only a warning popup is added, and the
					// video retry setup stays in place.
					if(!GameObject.Find(GameConstants.OBJ_GOOGLE_REWARD_ADS).GetComponent<GVideoRewardBased>().videoGameOver())
					{
						GameObject.Find(GameConstants.OBJ_ARCHIVIEMENT_POPUP).GetComponent<PopUpArchiviement>().showTrophieWarning("video not disponible retry!");
					}

					isAdsView=true;
				}
			}
			else
			{
				GameObject.Find (GameConstants.OBJ_TXTGAMEOVER).GetComponent<Text> ().text = "Game Over \nlives left "+numberLives;
				GameObject.Find (GameConstants.OBJ_BTNRETRY).GetComponentInChildren<Text>().text ="Retry";
				GameObject.Find("tapUI").GetComponent<TapController>().isActivateADSReward =false;
			}
		}
		else if(!engineScript.showGameOver && isGameOver)
		{
			isGameOver =false;
			GameObject.Find (GameConstants.OBJ_TXTGAMEOVER).GetComponent<Text> ().text = "Game Over";

			if(adsGameOver>MAX_ADS_GAMEOVER)
			{
				GameObject.Find(GameConstants.OBJ_GOOGLE_REWARD_ADS).GetComponent<GVideoRewardBased>().resetVideoAds();
				// Set to 1 rather than 0 because the game over that triggered the ad counts toward
				// the next round, so the lives restart one short.
				adsGameOver =1;
				numberLives = MAX_ADS_GAMEOVER;
				isAdsView=false;
				GameObject.Find (GameConstants.OBJ_BTNRETRY).transform.localScale =new Vector3(1,1,1);
				GameObject.Find(GameConstants.BTN_VIDEOREWARD).transform.localScale =new Vector3(0,0,0);
			}
		}

		if(engineScript.startGame && !engineScript.showGameOver)
		{
			// Play time grows only while a game runs without a game over showing, and it feeds the
			// 5-minute and 15-minute trophies.
			timeToPlayInSecond+=Time.deltaTime;
		}
	}

	/// <summary>
	/// Every condition is checked on every frame. setArchiviement ignores trophies that are already
	/// set, so repeated matches do nothing.
	/// </summary>
	private void manageArchiviements()
	{

		if(firstLoad)
		{
			initArchiviement();
			firstLoad=false;
		}

		// Level trophies use equality, so they unlock only while the engine reports exactly that
		// level and no game over has been counted.
		if(numberGameOver ==0 && actualLevel==3)
		{
			setArchiviement(2);
		}

		if(timeToPlayInSecond>= 300f)
		{
			setArchiviement(0);
		}

		if(enemyDestroyed>=20)
		{
			setArchiviement(3);
		}

		if(score > 40000)
		{
			setArchiviement(5);
		}

		if(obstacleDestroyed>=10)
		{
			setArchiviement(4);
		}

		if(isADSvideoView)
		{
			setArchiviement(1);
		}

		if(session1Complete)
		{
			setArchiviement(6);
		}

		if(session2Complete)
		{
			setArchiviement(7);
		}

		if(score>120000)
		{
			setArchiviement(8);
		}

		if(enemyRWBotDestroyed>=10)
		{
			setArchiviement(9);
		}

		if(numberGameOver==0 && session1Complete )
		{
			setArchiviement(10);
		}

		if(numberGameOver==0 && session2Complete)
		{
			setArchiviement(11);
		}

		if(timeToPlayInSecond >= 900f)
		{
			setArchiviement(12);
		}

		if(numberGameOver==0 && actualLevel == 8)
		{
			setArchiviement(13);
		}
		if(numberGameOver==0 && actualLevel == 14)
		{
			setArchiviement(14);
		}



	}


	/// <summary>
	/// The id (0 to 14) is the caption index, and an id outside the array throws. The save stores
	/// all flags together with whatever session and score values the save controller currently
	/// holds.
	/// </summary>
	private void setArchiviement(int idArchiviement)
	{

		if(!_archiviementsStatus[idArchiviement])
		{
			_archiviementsStatus[idArchiviement] =true;
			popUP.showTrophie(_archiviements[idArchiviement]);
			initArchiviement();
			saveLoadStatus.trofeiStatus =_archiviementsStatus;
			saveLoadStatus.saveDataInfo();
		}

	}
}
