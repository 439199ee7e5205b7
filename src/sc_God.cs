/*
 * Drives one run. Awake resets the static run state, and Start caches the gear rotators, builds
 * the first five-column cube row and places a CheckCube marker at the spawn point. While GameState
 * is 0, Update raises fall speed and gear spin at score milestones, and it builds a new row
 * whenever the marker is at or below y 4.6. ChangeGameState walks the game-over steps, and
 * Update's timers advance 2→3, 4→5 and 5→6. From state 4 on, taps either start a rewarded ad or
 * leave the scene with the earned money, and SaveScoresMoney writes the score and money to
 * PlayerPrefs.
 */
using UnityEngine;

public class sc_God : MonoBehaviour
{
	///////////All
	public static int Score = 0;
	public static GameSprites MainGS;
	public static bool powerBall = false;
	/// <summary>
	/// Money earned this run: Score/50 at game over, turned into getMoney*2+1 by Double.
	/// </summary>
	int getMoney = 0;
	bool moneyDoubled = false;
	public float returnTimer = 1.0f;
	public float SpeedTimer;
	int NextSpeedLevel = 50;
	int NextSpeedCubeLevel = 500;
	/// <summary>
	/// Shrinks by 0.005 per milestone, so the 12 steps up to score 600 take 0.07, 0.065 … 0.015 off
	/// OriginSpeed, 0.51 in total.
	/// </summary>
	float levelSpeed = 0.07f;
	/// <summary>
	/// Boost size: SpeedUp(true) subtracts it and SpeedUp(false) adds it back. It only grows while
	/// no boost runs, so the amount added back matches the amount taken.
	/// </summary>
	float addSpeed = 0.6f;

	///////////Cube
	public GameObject[] Cubes;
	bool prevSpawn = true;
	/// <summary>
	/// Cube types for the five columns of the next row, used as indexes into Cubes; 0 is the
	/// cleared default and 3 marks connect cubes.
	/// </summary>
	int[] CubeRow = new int[5];
	Vector2 origin = new Vector2(0, 05.5f);
	public static float OriginSpeed = -0.44f;
	/// <summary>
	/// This frame's displacement, OriginSpeed*deltaTime; at -0.44 and 60 fps that is about -0.0073
	/// units.
	/// </summary>
	public static float CubeSpeed = -0.44f;
	/// <summary>
	/// CreateConnect only places cubes when this is 0, 2 or 4.
	/// </summary>
	public static int inGameConnect = 0;
	public static int openConnect = 0;
	/// <summary>
	/// Columns flagged true are excluded when CreateConnect picks new connect columns.
	/// </summary>
	public static bool[] ConnectPos = new bool[5];
	/// <summary>
	/// How many rows in each block of five get a type-2 cube; it starts at 2 and rises to 5 with
	/// score.
	/// </summary>
	int CirclesIn5Rows = 2;
	//주변 상황 참조 CheckCube
	public GameObject CheckCube;
	GameObject NowCheckCube;
	/// <summary>
	/// CubeRowNum0 counts every spawned row. CubeRowNum1 is set back to 0 when no connect cube is
	/// placed, so the next row, at 1, retries at once.
	/// </summary>
	int CubeRowNum0 = 0;
	int CubeRowNum1 = 0;

	///////////Gear
	public GameObject[] Gears = new GameObject[4];

	sc_Rotate[] GearsRotate = new sc_Rotate[4];
	///////////GameState
	public static bool showContinueAd = false;
	bool ChangeScene;
	public static int GameState = 0;
	float stateTimer;
	/// <summary>
	/// A release only counts if its press also began while GameState was 4 or more.
	/// </summary>
	bool pressed;
	bool hitNewRecord;
	///////////UI Object
	public GameObject Continue;
	public GameObject GameOver;
	public GameObject NewRecord;
	public GameObject Money;
	public GameObject DoubleAd;
	public GameObject Reset;
	public GameObject BlackCover;
	public GameObject ScoreCanvas;

	///////////ETC
	public GameObject SoundManager;
	sc_SoundManager sdManager;
	sc_DoubleAdAnim adAnim;

	GameObject GameOverInst;
	GameObject MoneyInst;
	GameObject DoubleAdInst;
	GameObject NewRecordInst;
	bool ClickedAd = false;

	void Awake()
	{
		// These statics keep their values across scene loads, so every run resets them here.
		Score = 0;
		OriginSpeed= -0.44f;
		inGameConnect=0;
		openConnect=0;
		ConnectPos = new bool[5];
		GameState=0;
		powerBall = false;
		showContinueAd = false;
		sc_ExplodeRange.rangeScale = 0.08f;

		if(MainGS.BackgroundEffect!=null)
			Instantiate(MainGS.BackgroundEffect, new Vector2(0, 0), Quaternion.identity);

	}
	void Start()
	{
		print(CirclesIn5Rows);
		BlackCover.GetComponent<sc_BlackCover>().Activate(0, 0.016f);//12번 페이드
		sdManager = SoundManager.GetComponent<sc_SoundManager>();
		for(int i = 0; i < 4; i++)
		{
			GearsRotate[i] = Gears[i].GetComponent<sc_Rotate>();
		}
		CreateCube();
		// The marker must exist before the first Update, which reads its position.
		NowCheckCube = (GameObject)Instantiate(CheckCube, origin, Quaternion.identity);
	}

	void Update()
	{
		switch(GameState)
		{
			case 0://대기
				// Example: at score 50, OriginSpeed goes from -0.44 to -0.51 and the gears change
				// by 6.3. CirclesIn5Rows stays 2 (50/100 is 0 in integer division), then becomes 3
				// at 100, 4 at 200 and 5 at 300. powerBall and StartSuperState still fire on every
				// later milestone.
				if(Score>=NextSpeedLevel)
				{
					if(NextSpeedLevel<=600)
					{
						OriginSpeed -= levelSpeed;
						GearsSpeedUp(levelSpeed*90);
						levelSpeed-=0.005f;
					}
					if(NextSpeedLevel<=300)
						CirclesIn5Rows = 2 + NextSpeedLevel/100;
					print(CirclesIn5Rows);
					NextSpeedLevel+= 50;
					powerBall = true;
					StartSuperState();
				}

				// While a boost runs, the NextSpeedCubeLevel check is skipped so addSpeed cannot
				// change before SpeedUp(false) restores it.
				if(SpeedTimer>0)
				{
					SpeedTimer -= Time.deltaTime;
					if(SpeedTimer<=0)
						SpeedUp(false);
				}
				else
				{
					if(Score>=NextSpeedCubeLevel)
					{
						NextSpeedCubeLevel += 100;
						addSpeed += 0.1f;
					}
				}
				CubeSpeed = OriginSpeed*Time.deltaTime;
				// The marker starts at y 5.5, so a row is made for every 0.9 units it falls, the
				// same as the column spacing in SpawnCube.
				if(NowCheckCube.transform.position.y <= 4.6f)
				{
					NowCheckCube.transform.position = origin;
					CreateCube();
				}
				break;
			case 1:
				break;

			case 2://게임오버(타이머)
				// Timed steps: 2 lasts 0.8 s before 3, 4 lasts 0.3 s before 5, and 5 lasts 0.8 s
				// before 6.
				if(stateTimer < 0.8f)
				{
					stateTimer += Time.deltaTime;
				}
				else
				{
					ChangeGameState(3);
				}
				break;
			case 3://대기
				break;

			case 4://게임오버(누름)
				if(stateTimer < 0.3f)
				{
					stateTimer += Time.deltaTime;
				}
				else
				{
					ChangeGameState(5);
				}
				break;
			case 5://최종보상(광고대답)
				if(stateTimer < 0.8f)
				{
					stateTimer += Time.deltaTime;
				}
				else
				{
					ChangeGameState(6);
				}
				break;
			case 6://대기
				break;
		}
		// Input is ignored while time is paused.
		if(GameState >= 4 && Time.timeScale!=0)
		{
			if(sc_MenuGod.TouchMode)
			{
				if(Input.touchCount > 0)
				{
					if(Input.touches[0].phase == TouchPhase.Began)
					{
						//탭이 처음 감지되면 일단 pressed를 켜고
						pressed = true;
					}
					else if(pressed && Input.touches[0].phase == TouchPhase.Ended)
					{
						//pressed가 켜진 상태로 터치 인식되면 TouchButton 실행
						TouchButton(Input.touches[0].position);
						pressed = false;
					}
					else if(Input.touches[0].phase == TouchPhase.Canceled)
					{
						//만약 무언가가 방해해서 터치가 중간에 취소되면 pressed 끔
						pressed = false;
					}
				}
			}
			else
			{
				if(Input.GetMouseButtonDown(0))
				{
					pressed = true;
				}
				else if(pressed && Input.GetMouseButtonUp(0))
				{
					//pressed가 켜진 상태로 버튼에서 손 떼면 TouchButton 실행
					TouchButton(Input.mousePosition);
					pressed = false;
				}
			}
		}
	}

	public void ConnectFlash()
	{
		foreach(GameObject connectCube in GameObject.FindGameObjectsWithTag("connectCube"))
		{
			connectCube.GetComponent<sc_Cubes>().Flash(0.5f);
		}
	}

	/// <summary>
	/// Calling again during a boost only refreshes the timer, so speed and gears are never lowered
	/// twice.
	/// </summary>
	public void SpeedUp(bool activate)
	{
		if(activate)
		{
			if(SpeedTimer<=0)
			{
				OriginSpeed -= addSpeed;
				GearsSpeedUp(45);
			}
			SpeedTimer = returnTimer;
		}
		else
		{
			OriginSpeed += addSpeed;
			GearsSpeedUp(-45);
		}
	}

	void GearsSpeedUp(float speed)
	{
		// For 45 the gears change by -90, +45, +90 and -45, so 0 and 3 go against 1 and 2.
		GearsRotate[0].RotateSpeed -= 2*speed;
		GearsRotate[1].RotateSpeed += speed;
		GearsRotate[2].RotateSpeed += 2*speed;
		GearsRotate[3].RotateSpeed -= speed;
	}

	void StartSuperState()
	{
		sdManager.PlaySoundEffect(5, 1);//깜작놀라서 소리지르는소리
		sdManager.PlaySoundEffect(6, 1);
		sc_SoundManager.volume_BGM = 0.3f * sc_SoundManager.OriginVolume;
		sc_SuperCover.targetAlpha = 0.4f;
	}
	//////////////Cube Function
	void CreateCube()
	{
		//깎고
		for (int k = 0; k < 5; k++)
		{
			// CubeRow is a reused field, so each row starts from zeros.
			CubeRow[k] = 0;
		}

		//3 row에 circle 1개
		if(CubeRowNum1 % 3 == 1)
		{
			prevSpawn = CreateConnect();
			if(!prevSpawn)
				CubeRowNum1 = 0;
		}

		// Type-2 pattern by row within each five: case 2 gives rows 0 and 3, case 3 gives rows 0,
		// 1 and 3, case 4 gives every row but 4, and 5 or more gives all rows.
		if(CirclesIn5Rows >= 5)
		{
			CreateOther(2);
		}
		else
		{
			int row5right = CubeRowNum0 % 5;
			switch(CirclesIn5Rows)
			{
				case 2:
					if(row5right == 0 ||row5right == 3)
						CreateOther(2);
					break;
				case 3:
					if(row5right <=1 ||row5right == 3)
						CreateOther(2);
					break;
				case 4:
					if(row5right != 4)
						CreateOther(2);
					break;
			}
		}
		// Every fourth row (3, 7, 11 …) also gets a type-1 cube; CreateOther runs after
		// CreateConnect so it only fills empty slots.
		if(CubeRowNum0 % 4 == 3)
		{
			CreateOther(1);
		}

		SpawnCube();
	}

	bool CreateConnect()
	{
		if(inGameConnect==0)
		{
			// Integer Range gives 0 to 18. Results 0 to 2 pair column r with r+2, 3 to 6 give
			// columns 0 and 3, 7 to 10 give 1 and 4, and 11 to 18 give 0 and 4 (8 chances in 19).
			int randNum = Random.Range(0, 19);

			if(randNum <= 2)
			{
				CubeRow[randNum] = 3;
				CubeRow[2+randNum] = 3;
			}
			else if(randNum <= 6)
			{
				CubeRow[0] = 3;
				CubeRow[3] = 3;
			}
			else if(randNum <= 10)
			{
				CubeRow[1] = 3;
				CubeRow[4] = 3;
			}
			else
			{
				CubeRow[0] = 3;
				CubeRow[4] = 3;
			}
			return true;
		}
		else if(inGameConnect==2)
		{
			int i;
			int num=0;
			int[] canIndex = new int[3]{0,0,0};
			// Each option index names a column pair (0: 0&2, 1: 1&3, 2: 2&4, 3: 0&3, 4: 1&4), and
			// every flagged column rules out the options using it. Example: with columns 0 and 4
			// flagged, only option 1 remains, so columns 1 and 3 are used.
			bool[] CanSpawn = new bool[]{true, true, true, true, true, true};
			//0 3 5
			//1 4
			//0 2
			//1 3
			//2 4 5
			if(ConnectPos[0])
			{
				CanSpawn[0] = false;
				CanSpawn[3] = false;
				CanSpawn[5] = false;
			}
			if(ConnectPos[1])
			{
				CanSpawn[1] = false;
				CanSpawn[4] = false;
			}
			if(ConnectPos[2])
			{
				CanSpawn[0] = false;
				CanSpawn[2] = false;
			}
			if(ConnectPos[3])
			{
				CanSpawn[1] = false;
				CanSpawn[3] = false;
			}
			if(ConnectPos[4])
			{
				CanSpawn[2] = false;
				CanSpawn[4] = false;
				CanSpawn[5] = false;
			}
			for(i=0; i<5; i++)
			{
				if(CanSpawn[i])
				{
					canIndex[num]=i;
					num++;
				}
			}
			int randNum = Random.Range(0, num);
			switch(canIndex[randNum])
			{
				case 0:

					CubeRow[0] = 3;
					CubeRow[2] = 3;
					break;
				case 1:
					CubeRow[1] = 3;
					CubeRow[3] = 3;
					break;
				case 2:
					CubeRow[2] = 3;
					CubeRow[4] = 3;
					break;
				case 3:
					CubeRow[0] = 3;
					CubeRow[3] = 3;
					break;
				case 4:
					CubeRow[1] = 3;
					CubeRow[4] = 3;
					break;
				case 5:
					CubeRow[0] = 3;
					CubeRow[5] = 3;
					break;
			}
			return true;
		}
		else if(inGameConnect==4)
		{
			// With four connects in play, a single cube goes in the first unflagged column.
			for(int i = 0; i<5; i++)
			{
				if(!ConnectPos[i])
				{
					CubeRow[i] = 3;
					break;
				}
			}
			return true;
		}
		// Any other count places nothing, and CreateCube then resets CubeRowNum1.
		return false;
	}

	//연결큐브 이외의 큐브들
	void CreateOther(int type)
	{
		int i;
		int num = 0;
		int[] canIndex = new int[5]{0,0,0,0,0};
		// Example: for a row of [3,0,3,0,0], the free slots are {1,3,4}, num is 3 and one of them
		// gets the type.
		for(i=0; i<5; i++)
		{
			//빈공간 좌표 저장
			if(CubeRow[i]==0)
			{
				canIndex[num]=i;
				num++;
			}
		}
		CubeRow[canIndex[Random.Range(0, num)]] = type;
	}
	//큐브 생성
	void SpawnCube()
	{
		for(int i = 0; i < 5; i++)
		{
			GameObject inst;
			if(CubeRow[i]==3)
			{
				// Columns sit at x -1.8, -0.9, 0, 0.9 and 1.8; connect cubes also get their column
				// index in pos.
				inst = (GameObject)Instantiate(Cubes[CubeRow[i]], new Vector2((i-2)*0.9f, origin.y), Quaternion.identity);
				inst.GetComponent<sc_Cubes>().pos = i;
			}
			else
			{
				inst = (GameObject)Instantiate(Cubes[CubeRow[i]], new Vector2((i-2)*0.9f, origin.y), Quaternion.identity);
			}
			inst.GetComponent<sc_Cubes>().GM = GetComponent<sc_God>();
		}
		CubeRowNum0++;
		CubeRowNum1++;
	}

	///////////////UI
	//버튼 감지
	void TouchButton(Vector2 Pos)
	{
		// ChangeScene blocks all taps once the fade-out has started.
		if(!ChangeScene)
		{
			Ray ray = Camera.main.ScreenPointToRay(Pos);
			int mask = 1 << 5; // mask number
			RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 10, mask);

			if (hit.collider != null)
			{
				if(hit.collider.tag == "Button_Yes")
				{
					// Yes works only once per run and not after doubling. adAnim exists by then,
					// because ChangeGameState(4) sets it before GameState reaches 4.
					if(!ClickedAd && !moneyDoubled)
					{
						ClickedAd = true;
						sdManager.PlaySoundEffect(4, 1);//버튼 클릭 소리
						bool bb = GetComponent<sc_Ads>().ReturnAdState();
						if(bb)
						{
							GetComponent<sc_Ads>().ShowRewardedAd();
							adAnim.state = 1;
						}
						else
						{
							adAnim.state = 2;
						}
					}
				}
				else
				{
					if(GameState==6)
					{
						ChangeScene = true;
						BlackCover.GetComponent<sc_BlackCover>().Activate(1, 0.032f);
						sc_MenuGod.addMoney = getMoney;
					}
				}
			}
			else
			{
				// After doubling, a tap on empty space in state 6 also leaves the scene.
				if(moneyDoubled)
				{
					if(GameState==6)
					{
						ChangeScene = true;
						BlackCover.GetComponent<sc_BlackCover>().Activate(1, 0.032f);
						sc_MenuGod.addMoney = getMoney;
					}
				}
			}
		}
	}

	//게임상태변경
	public void ChangeGameState(int state)
	{
		// 0 resumes play, 1 shows the continue prompt, 2 is game over, 3 shows the record and
		// money, 4 offers doubling, and 5 adds the reset button.
		switch(state)
		{
			case 0://대기
				sc_SoundManager.volume_BGM = sc_SoundManager.OriginVolume;
				sc_TouchPoint.CanSpawnBall=true;
				break;
			case 1://이어할래요?
				sc_SoundManager.volume_BGM = 0.3f * sc_SoundManager.OriginVolume;
				GameObject cont = (GameObject)Instantiate(Continue, new Vector2(0, 0), Quaternion.identity);
				cont.GetComponent<sc_ContinueAd>().GM = GetComponent<sc_God>();
				sdManager.PlaySoundEffect(8, 1);//부저소리
				break;
			case 2://타이머게임오버
				sc_SoundManager.volume_BGM = 0.5f * sc_SoundManager.OriginVolume;
				if(GameState==0)
					sdManager.PlaySoundEffect(8, 1);//부저소리
				// Integer division: a score of 275 gives 5.
				getMoney = (int)(Score/50);
				// When the continue ad was chosen, saving waits until state 4.
				if(!showContinueAd)
				{
					SaveScoresMoney(true, true);
				}
				GameOverInst = (GameObject)Instantiate(GameOver, new Vector2(0, 1f), Quaternion.identity);
				// Ends a running boost so OriginSpeed gets its addSpeed back.
				if(SpeedTimer>0)
				{
					SpeedUp(false);
				}
				break;
			case 3://최종배터리 출력
				if(showContinueAd)//계속하는 광고일 경우
					GetComponent<sc_Ads>().ShowRewardedAd();
				// hitNewRecord covers the case where the save already raised the stored high
				// score.
				if(hitNewRecord || Score > PlayerPrefs.GetInt("HighestScore"))
				{
					NewRecordInst = (GameObject)Instantiate(NewRecord, new Vector2(0, 1.5f), Quaternion.identity);
				}
				MoneyInst = (GameObject)Instantiate(Money, new Vector2(0.45f, -0.6f), Quaternion.identity);
				MoneyInst.GetComponent<sc_GainMoneyText>().outputMoney(getMoney);
				break;
			case 4://버튼 출력
				SaveScoresMoney(true, true);
				DoubleAdInst = (GameObject)Instantiate(DoubleAd, new Vector2(0, -1f), Quaternion.identity);
				// Shows the amount Double would give, e.g. 5 becomes 11.
				DoubleAdInst.GetComponent<sc_DoubleText>().printText((getMoney*2+1).ToString());//배터리*2+1만큼 지급량 보여줌
				adAnim = DoubleAdInst.GetComponentInChildren<sc_DoubleAdAnim>();
				break;
			case 5://광고 답 기다림
				if(adAnim.state == -1)
					adAnim.state = 0;
				Instantiate(Reset, new Vector2(0, -2.2f), Quaternion.identity);
				break;
		}
		// Every step starts its own timer from zero before GameState changes.
		stateTimer = 0;
		GameState = state;
	}

	//광고시청후 2배받을때
	public void Double()
	{
		moneyDoubled = true;
		// Saves money only, since the score was already stored.
		getMoney = getMoney*2+1;
		MoneyInst.GetComponent<sc_GainMoneyText>().outputMoney(getMoney);
		SaveScoresMoney(false, true);
		GameOverInst.GetComponent<sc_Lerp>().moving=false;
		GameOverInst.transform.Translate(0,-0.6f,0);
		ScoreCanvas.transform.Translate(0,-0.6f,0);
		MoneyInst.transform.Translate(0,-0.7f,0);
		if(NewRecordInst!=null)
			NewRecordInst.transform.Translate(0,-0.6f,0);
		Destroy(DoubleAdInst.gameObject);
	}

	/// <summary>
	/// The money stored is sc_MenuGod.TotalMoney plus getMoney, which this class never changes. So
	/// repeat saves overwrite rather than add: with a total of 100 and 5 earned it writes 105, and
	/// after Double it writes 111. Nothing is written when getMoney is 0.
	/// </summary>
	void SaveScoresMoney(bool save_score, bool save_money)
	{
		if(save_score)
		{
			if(Score>sc_MenuGod.HighestScore)
			{
				hitNewRecord = true;
				sc_MenuGod.HighestScore = Score;
				PlayerPrefs.SetInt("HighestScore", Score);
				PlayerPrefs.Save();
			}
		}
		if(save_money)
		{
			if(getMoney>0)
			{
				int money = sc_MenuGod.TotalMoney + getMoney;
				PlayerPrefs.SetInt("TotalMoney", money);
				PlayerPrefs.Save();
			}
		}
	}
}
