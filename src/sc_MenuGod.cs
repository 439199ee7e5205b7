/*
 * Runs the main menu: a swipeable carousel that shows one theme at a time, lets the player pick
 * and buy colour variants, and starts the game scene. Each theme/colour pair maps to the index
 * theme*3+color in the 24-entry sprite, colour and ThemeCost arrays, and a cost of 0 means the
 * pair is owned. Update steps through three phases in order: fade in from black, handle input,
 * then fade out and load "scene Game". Input runs through CheckTouch or CheckMouse, which drag the
 * three MoveObjects groups or start LerpObjects and ClickLock. Those coroutines talk to the
 * per-frame code through changeState, which blocks new presses while an animation is running.
 * Choices are saved in PlayerPrefs, and the chosen sprites are handed to sc_God.MainGS before the
 * scene changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class sc_MenuGod : MonoBehaviour {

	//-- GameObject-------------------------------------
	public GameObject BlackCover; //검은색 화면이미지
	public GameObject MoneyText; //기존 소지금 텍스트
	public GameObject AddMoneyText; //커졌다가 사라지는 추가된 돈 텍스트
	public GameObject ClickText; //터치하세요 텍스트
	public GameObject ScoreText; //최고 점수 텍스트
	public GameObject ArrowL; //좌 화살표
	public GameObject ArrowR; //우 화살표
	public GameObject SoundManager; //버튼클릭 사운드플레이 매니져
	public GameObject SettingPanel;

	/// <summary>
	/// The three carousel groups. Which one is current, next or previous is not fixed: nowObjects,
	/// nextObjects and prevObjects rotate over the indices 0..2.
	/// </summary>
	public GameObject[] MoveObjects = new GameObject[3]; //움직이는 오브젝트 배열
	public GameObject[] StaticObjects = new GameObject[3]; //움직이지 않는 오브젝트 배열
	public GameObject[] LockObjects = new GameObject[3]; //락 화면 오브젝트 배열

	//-- Sprites-------------------------------------------
	public GameSprites[] AllGameSprites = new GameSprites[24];

	/// <summary>
	/// Three entries per theme, indexed theme*3+color. A null at theme*3 marks a theme with no
	/// colour blocks, and FindNextTheme skips such a theme.
	/// </summary>
	public Sprite[] ColorBlocks = new Sprite[24]; //버튼 스프라이트 배열
	public Sprite[] BackGrounds = new Sprite[24]; //배경 스프라이트 배열
	public Sprite[] Titles = new Sprite[24]; //타이틀 스프라이트 배열
	public Sprite[] TitleGears = new Sprite[24]; //타이틀 톱니바퀴 스프라이트 배열
	public Sprite[] MainGears = new Sprite[24]; //중앙 스프라이트 배열
	public Sprite[] SmallGears = new Sprite[24]; //작은 톱니바퀴 스프라이트 배열
	public Sprite[] BigGears = new Sprite[24]; //큰 톱니바퀴 스프라이트 배열

	//-- 색 배열-------------------------------------------
	public Color[] ArrowColors = new Color[24]; //화살표 색깔 배열
	public Color[] TextColors = new Color[24]; //최고점수 텍스트 색깔 배열
	public Color[] StartColors = new Color[24]; //터치하세요 색깔 배열

	//-- Variable------------------------------------------
	public static bool TouchMode = true; //터치인지 에디터인지
	public static int HighestScore = 0; //최고 점수
	public static int TotalMoney = 0; //총 소지금
	/// <summary>
	/// A nonzero value is shown through sc_AddMoney once the fade-in ends, and is then reset to 0.
	/// </summary>
	public static int addMoney = 0;
	/// <summary>
	/// Price per theme*3+color entry. 0 means owned. Any other value is the price, and
	/// ChangeSprites chooses the lock art from it: 100 gets one style and any other price gets the
	/// other.
	/// </summary>
	public static int[] ThemeCost = new int[24]; //각 테마 가격
	/// <summary>
	/// Theme index 0..7 of the group that is currently centred.
	/// </summary>
	private int ChoosedTheme; //현재 TIMO의 색깔 번호
	private int nextTheme = 1; //다음 Object의 Theme
	private int prevTheme = 7; //이전 Object의 Theme
	private int nowObjects; //현재 Object 번호
	private int nextObjects = 1; //다음 Object 번호
	private int prevObjects = 2; //이전 Object 번호
	private int moveDirection; //Theme 변할때 Static 이미지 바꾸는 용도
	/// <summary>
	/// Selected colour 0..2 for each of the 8 themes, indexed by theme rather than by carousel
	/// group.
	/// </summary>
	private int[] ChoosedColor = new int[8]; //각 테마의 선택된 색
	/// <summary>
	/// 0 = fading in, 1 = interactive menu, 2 = fading out toward the game scene.
	/// </summary>
	private int state; //현재 게임 상태
	/// <summary>
	/// 0 = idle, 1 = press or drag in progress, 2 = LerpObjects running, 3 = ClickLock running. New
	/// presses are only accepted at 0.
	/// </summary>
	private int changeState; //현재 어떤 상황인가
	/// <summary>
	/// Mirrors the lock animator state of the current group, which MoveLockObjects uses to choose
	/// which lock renderers to fade.
	/// </summary>
	private int nowLockState; //현재 Lock된 화면의 상태
	private float blackAlpha = 1.0f; //검은색 화면 투명도
	private float pressX; //마우스 움직일때 처음 누른 시점 저장
	/// <summary>
	/// Horizontal touch delta from the last Moved or Stationary frame, read on release to detect a
	/// flick.
	/// </summary>
	private float PrevDeltaPos; //손가락 움직임 전 move 좌표
	private bool fingerMoved; //손가락 움직임인가
	private bool canStart = true; //시작 가능성 여부

	//-- Scripts-------------------------------------------
	private Text scoreTxt;
	private Text moneyTxt;
	private SpriteRenderer blackSpr; //검은색 화면 Sprite Renderer
	private SpriteRenderer clickSpr; //터치하세요 Sprite Renderer
	private SpriteRenderer arrowLSpr; //좌 화살표 Sprite Renderer
	private SpriteRenderer arrowRSpr; //우 화살표 Sprite Renderer
	private AudioSource sdManager; //Sound Manager의 Audio Source
	private sc_Setting setting;

	//-- Sprite Renderers----------------------------------
	private SpriteRenderer[,] SprMoveObjects = new SpriteRenderer[3, 6];
	/// <summary>
	/// Filled in Start from GetComponentsInChildren order. ChangeSprites addresses these fixed
	/// slots (background at 3, seven static pieces), so the child layout of each prefab must match.
	/// </summary>
	private SpriteRenderer[,] SprStaticObjects = new SpriteRenderer[3, 7];
	private SpriteRenderer[,] SprLockObjects = new SpriteRenderer[3, 8];
	/// <summary>
	/// MoveLockObjects disables these while it drives the lock positions and alphas by hand, and
	/// LerpObjects turns them back on.
	/// </summary>
	private Animator[] AnimLockObjects = new Animator[3];

	/// <summary>
	/// Restores score, money, selected theme/colour and purchase state from PlayerPrefs before
	/// Start builds the screen from them.
	/// </summary>
	void Awake () {
		//점수 정보 불러오기
		Time.timeScale = 1.0f;
		if(PlayerPrefs.HasKey("HighestScore"))
		{
			HighestScore = PlayerPrefs.GetInt("HighestScore");
		}
		else
		{
			HighestScore = 0;
		}

		//돈 정보 불러오기
		if(PlayerPrefs.HasKey("TotalMoney"))
		{
			TotalMoney = PlayerPrefs.GetInt("TotalMoney");
		}
		else
		{
			PlayerPrefs.SetInt("TotalMoney", 0);
			PlayerPrefs.Save();
			TotalMoney = 0;
		}

		//테마 정보 불러오기
		if(PlayerPrefs.HasKey("Theme"))
		{
			ChoosedTheme = PlayerPrefs.GetInt("Theme");
			// Only the saved theme gets its colour back. Every other theme starts at colour 0.
			ChoosedColor[ChoosedTheme] = PlayerPrefs.GetInt("Color");
		}

		//구입했는지 정보 불러오기
		for(int i=1; i<24; i++)
		{
			string name = "ThemeCost" + i.ToString();
			if(PlayerPrefs.HasKey(name))
			{
				ThemeCost[i] = PlayerPrefs.GetInt(name);
			}
			else
			{
				// Default prices when nothing is saved: every third entry (colour 0, the base of a
				// theme) costs 200, and colours 1 and 2 cost 100. This matches the amounts
				// BuyTheme subtracts.
				ThemeCost[i] = (i%3==0) ? 200 : 100;
			}
		}
		// Theme 0, colour 0 is always free, so at least one entry can be started without buying.
		ThemeCost[0] = 0;

		//이전, 다음 테마 번호 찾기
		nextTheme = FindNextTheme(true, ChoosedTheme);
		// For example, with ChoosedTheme 0, next is 1 and previous wraps to 7, unless those themes
		// have no colour blocks.
		prevTheme = FindNextTheme(false, ChoosedTheme);
	}

	
	/// <summary>
	/// Caches components, then draws the three groups. Group 0 starts as current, 1 as next and 2
	/// as previous, which matches the initial nowObjects/nextObjects/prevObjects values.
	/// </summary>
	void Start () {
		//각 오브젝트의 Sprite Renderer들을 배열에 저장
		blackSpr = BlackCover.GetComponent<SpriteRenderer>();
		scoreTxt = ScoreText.GetComponent<Text>();
		moneyTxt = MoneyText.GetComponent<Text>();
		clickSpr = ClickText.GetComponent<SpriteRenderer>();
		arrowLSpr = ArrowL.GetComponent<SpriteRenderer>();
		arrowRSpr = ArrowR.GetComponent<SpriteRenderer>();
		sdManager = SoundManager.GetComponent<AudioSource>();
		setting = SettingPanel.GetComponent<sc_Setting>();

		//-- 검은 화면-----------------------------------
		blackSpr.color = new Color(0f, 0f, 0f, 1f);

		//-- 각 오브젝트별 Sprite Renderer------------------
		int i, j;
		for(i = 0; i < 3; i++)
		{
			j = 0;
			// j restarts for each group, so each row of the 2D array holds that group's renderers
			// in hierarchy order. The parent's own renderer comes first if it has one.
			foreach(SpriteRenderer s in MoveObjects[i].GetComponentsInChildren<SpriteRenderer>())
			{
				SprMoveObjects[i, j] = s;
				j++;
			}

			j = 0;
			foreach(SpriteRenderer s in StaticObjects[i].GetComponentsInChildren<SpriteRenderer>())
			{
				SprStaticObjects[i, j] = s;
				j++;
			}

			j = 0;
			foreach(SpriteRenderer s in LockObjects[i].GetComponentsInChildren<SpriteRenderer>())
			{
				SprLockObjects[i, j] = s;
				j++;
			}
			AnimLockObjects[i] = LockObjects[i].GetComponent<Animator>();
		}

		//-- 시작 화면 각 오브젝트 이미지 바꾸기-------------------
		ChangeSprites(0, ChoosedTheme, ChoosedColor[ChoosedTheme]);
		// ChoosedColor is only nonzero for the saved theme, so the neighbours show their colour 0.
		ChangeSprites(1, nextTheme, ChoosedColor[nextTheme]);
		ChangeSprites(2, prevTheme, ChoosedColor[prevTheme]);

		//-- 시작 화면 각 오브젝트 Color 바꾸기-------------------
		ChangeTextsArrows(ChoosedTheme, ChoosedColor[ChoosedTheme]);

		//-- 시작 화면 터치하세요 투명하게--------------------
		Color tempC = clickSpr.color;
		// The "touch" text starts invisible. DynamicObjects then pulses its alpha every frame once
		// state reaches 1.
		tempC.a = 0.0f;
		clickSpr.color = tempC;

		//-- 전체 소지금 텍스트 강신-----------------------
		moneyTxt.text = TotalMoney.ToString();

		// Called once for each group so all colour blocks start at their resting sizes rather than
		// animating from the prefab scale.
		ColorBlockScale(0);
		ColorBlockScale(1);
		ColorBlockScale(2);
	}
	
	
	void Update () {
		// The per-frame phase machine. States 0 and 2 only fade the black cover, and all menu
		// logic runs in state 1.
		switch(state)
		{
			case 0:
			 	// Alpha drops by 1 per second, so the fade-in takes about one second before input
			 	// is accepted.
			 	if(blackAlpha <= 0.0f)
			 	{
			 		blackAlpha = 0.0f;
			 		state = 1;
			 	}
			 	else
			 	{
			 		blackAlpha -= Time.deltaTime;
			 	}
			 	blackSpr.color = new Color(0f, 0f, 0f, blackAlpha);
				break;

			case 1:
				if(addMoney != 0)
				{
					AddMoneyText.GetComponentInChildren<sc_AddMoney>().ShowMoney(addMoney);
					addMoney = 0;
				}

				DynamicObjects();
				CheckCanStart();

				if(TouchMode == true)
				{
					CheckTouch();
				}
				else
				{
					CheckMouse();
				}

				// Must run after input so the static crossfade uses this frame's carousel
				// position.
				Change_Statics();
				ColorBlockScale(nowObjects);
				break;

			case 2:
			 	// The fade-out rises at 2 per second, about half a second, and the scene is loaded
			 	// once alpha reaches 1.
			 	if(blackAlpha >= 1.0f)
			 	{
			 		blackAlpha = 1.0f;
			 		SceneManager.LoadScene("scene Game");
			 	}
			 	else
			 	{
			 		blackAlpha += (Time.deltaTime * 2.0f);
			 	}
			 	blackSpr.color = new Color(0f, 0f, 0f, blackAlpha);
				break;
		}
	}

	//-- Pos 근처에 버튼이 있는지 확인해서 있다면 RayCast 반환
	RaycastHit2D TouchedButton(Vector2 Pos)
	{
		// Casts from the camera through the screen point and keeps the first 2D collider within 10
		// units on layer 5 only, Unity's built-in UI layer.
		Ray MouseTouchRay = Camera.main.ScreenPointToRay(Pos);
		int bitmask = 1 << 5;
		RaycastHit2D tempHit = Physics2D.Raycast(MouseTouchRay.origin, MouseTouchRay.direction, 10, bitmask);
		return tempHit;
	}

	//-- TOUCH INPUT ------------------------------------
	void CheckTouch()
	{
		// Only a single finger drives the menu. A second finger during a press falls to the branch
		// at the end, which snaps the carousel.
		if(Input.touchCount > 0)
		{
			if(Input.touchCount == 1)
			{
				Touch touch = Input.touches[0];
				// The finger x is clamped to ±2.76 world units, so a drag offset (curX - pressX)
				// can never exceed ±5.52.
				float curX = Camera.main.ScreenToWorldPoint(touch.position).x; //필드 내 손가락 X좌표

				if(curX > 2.76f)
				{
					curX = 2.76f;
				}
				else if(curX < -2.76f)
				{
					curX = -2.76f;
				}

				// Presses are only taken when nothing is animating or pending. Colour blocks and
				// arrows act at once on touch-down, while any other hit only starts a press that
				// is resolved on release.
				if(touch.phase == TouchPhase.Began && changeState == 0)
				{
					RaycastHit2D hit = TouchedButton(touch.position);
					
					if(hit.collider != null)
					{
						//색깔버튼
						if(hit.collider.tag == "ColorBlock0")
						{
							// Choosing the colour already selected does nothing: no sound, no
							// redraw.
							if(ChoosedColor[ChoosedTheme] != 0)
							{
								sdManager.Play();
								ChoosedColor[ChoosedTheme] = 0;
								ChangeSprites(nowObjects, ChoosedTheme, 0);
								ChangeTextsArrows(ChoosedTheme, 0);
							}
						}
						else if(hit.collider.tag == "ColorBlock1")
						{
							if(ChoosedColor[ChoosedTheme] != 1)
							{
								sdManager.Play();
								ChoosedColor[ChoosedTheme] = 1;
								ChangeSprites(nowObjects, ChoosedTheme, 1);
								ChangeTextsArrows(ChoosedTheme, 1);
							}
						}
						else if(hit.collider.tag == "ColorBlock2")
						{
							if(ChoosedColor[ChoosedTheme] != 2)
							{
								sdManager.Play();
								ChoosedColor[ChoosedTheme] = 2;
								ChangeSprites(nowObjects, ChoosedTheme, 2);
								ChangeTextsArrows(ChoosedTheme, 2);
							}
						}

						//왼쪽 좌우이동 버튼
						else if(hit.collider.tag == "ArrowL")
						{
							sdManager.Play();
							// Arrow taps use the same carousel move as a swipe. LerpObjects sets
							// changeState to 2, which blocks further presses until it finishes.
							StartCoroutine(LerpObjects(1));
						}
						else if(hit.collider.tag == "ArrowR")
						{
							sdManager.Play();
							StartCoroutine(LerpObjects(-1));
						}

						//그밖의 버튼
						else
						{
							changeState = 1;
							pressX = curX;
						}

						// Any press outside the two mute icons and the settings icon, which opens and closes the
						// panel itself, closes an open settings panel.
						if(hit.collider.tag != "Mute_BGM" && hit.collider.tag != "Mute_SoundEffect" && hit.collider.tag != "Pause")
						{
							if(setting.On)
							{
								setting.OpenClose();
							}
						}
					}
					else
					{
						// A touch on empty space closes the settings panel and still starts a
						// press, so it can become a swipe.
						if(setting.On)
						{
							setting.OpenClose();
						}
						changeState = 1;
						pressX = curX;
					}
				}

				// While a press is held, a move of more than 0.05 world units turns it into a
				// drag. After that the three groups follow the finger, spaced 5.64 units apart.
				if(changeState == 1)
				{
					if(touch.phase == TouchPhase.Moved)
					{
						float tempX = curX - pressX;

						if(!fingerMoved && Mathf.Abs(tempX) > 0.05f)
						{
							fingerMoved = true;
						}

						if(fingerMoved)
						{
							MoveObjects[nowObjects].transform.position = new Vector2(tempX, 0);
							MoveObjects[nextObjects].transform.position = new Vector2((tempX + 5.64f), 0);
							MoveObjects[prevObjects].transform.position = new Vector2((tempX - 5.64f), 0);
						}
					}
					else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						// A release without dragging is a click. It is resolved by casting again
						// at Input.mousePosition, not at the touch position.
						if(fingerMoved == false) //이벤트 발생(클릭)
						{
							RaycastHit2D hit = TouchedButton(Input.mousePosition);
							
							if(hit.collider != null)
							{
								if(hit.collider.tag == "Button_Lock")
								{
									sdManager.Play();
									// The lock only opens the confirmation (ClickLock 1) if the
									// money covers the price of the selected theme/colour.
									// Otherwise it plays the cannot-buy reaction (ClickLock 4).
									if(TotalMoney >= ThemeCost[ChoosedTheme * 3 + ChoosedColor[ChoosedTheme]])
									{
										StartCoroutine(ClickLock(1));
									}
									else
									{
										StartCoroutine(ClickLock(4));
									}
								}
								else if(hit.collider.tag == "Button_Yes")
								{
									sdManager.Play();
									StartCoroutine(ClickLock(2));
								}
								else if(hit.collider.tag == "Button_No")
								{
									sdManager.Play();
									StartCoroutine(ClickLock(3));
								}

								else if(hit.collider.tag == "Pause")
								{
									sdManager.Play();
									changeState = 0;
									setting.OpenClose();
								}
								else if(hit.collider.tag == "Mute_BGM")
								{
									sdManager.Play();
									changeState = 0;
									setting.HitBGMIcon();
								}
								else if(hit.collider.tag == "Mute_SoundEffect")
								{
									sdManager.Play();
									changeState = 0;
									setting.HitSoundEffectIcon();
								}

								else
								{
									// Any other hit, such as the main area, starts the game, but
									// only when CheckCanStart allowed it this frame. The choice is
									// saved and its sprite set is published before state becomes
									// 2.
									if(canStart)
									{
										Color tempC = clickSpr.color;
										tempC.a = 1.0f;
										clickSpr.color = tempC;
										

										//테마 정보 저장
				                        PlayerPrefs.SetInt("Theme", ChoosedTheme);
										PlayerPrefs.SetInt("Color", ChoosedColor[ChoosedTheme]);
										PlayerPrefs.Save();

										sc_God.MainGS = AllGameSprites[ChoosedTheme * 3 + ChoosedColor[ChoosedTheme]];

				                        state = 2; //시작
									}
									// The press ends whether or not the game starts, so a locked
									// theme just swallows the click.
									changeState = 0;
								}
							}
							else
							{
								changeState = 0;
							}
						}
						else
						{
							// A drag release chooses a direction. First a flick: a last-frame
							// delta above 1 pixel in either direction moves toward that side.
							// Otherwise the position decides: beyond ±2.8 units, about half the
							// 5.64 spacing, it commits to the neighbour; anything less snaps back
							// with direction 0.
							fingerMoved = false;

							//손가락 움직이는 도중에 손가락을 뗏을 때
							if(PrevDeltaPos > 1.0f)
							{
								StartCoroutine(LerpObjects(1));
							}
							else if(PrevDeltaPos < -1.0f)
							{
								StartCoroutine(LerpObjects(-1));
							}
							else
							{
								if(MoveObjects[nowObjects].transform.position.x > 2.8f)
								{
									StartCoroutine(LerpObjects(1));
								}
								else if(MoveObjects[nowObjects].transform.position.x < -2.8f)
								{
									StartCoroutine(LerpObjects(-1));
								}
								else
								{
									StartCoroutine(LerpObjects(0));
								}
							}
						}
					}
				}

				if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
				{
					// Updated after the release is handled, so on the release frame the value from
					// the previous frame is the one read. A Stationary frame records 0, so pausing
					// before lifting cancels a flick.
					PrevDeltaPos = touch.deltaPosition.x;
				}
			}
			else if(changeState == 1)
			{
				// With more than one finger the press is cancelled using looser ±2 thresholds.
				// LerpObjects sets changeState to 2 at once, so this starts only one coroutine.
				fingerMoved = false;

				//손가락 움직이는 도중에 손가락을 뗏을 때
				if(MoveObjects[nowObjects].transform.position.x > 2f)
				{
					StartCoroutine(LerpObjects(1));
				}
				else if(MoveObjects[nowObjects].transform.position.x < -2f)
				{
					StartCoroutine(LerpObjects(-1));
				}
				else
				{
					StartCoroutine(LerpObjects(0));
				}
			}
		}
	}

	//-- Mouse INPUT -------------------------------
	void CheckMouse()
	{
		// Editor or mouse version of CheckTouch, with the same clamping, hit handling and drag
		// rules. A release decides only by position, with no flick check.
		float curX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x; //필드 내 마우스 X좌표

		if(curX > 2.76f)
		{
			curX = 2.76f;
		}
		else if(curX < -2.76f)
		{
			curX = -2.76f;
		}

		// Button-down acts like TouchPhase.Began: colour blocks and arrows act at once, and any
		// other hit or a miss starts a press.
		if(Input.GetMouseButtonDown(0) && changeState == 0)
		{
			RaycastHit2D hit = TouchedButton(Input.mousePosition);
			
			if(hit.collider != null)
			{
				//색깔버튼
				if(hit.collider.tag == "ColorBlock0")
				{
					if(ChoosedColor[ChoosedTheme] != 0)
					{
						sdManager.Play();
						ChoosedColor[ChoosedTheme] = 0;
						ChangeSprites(nowObjects, ChoosedTheme, 0);
						ChangeTextsArrows(ChoosedTheme, 0);
					}
				}
				else if(hit.collider.tag == "ColorBlock1")
				{
					if(ChoosedColor[ChoosedTheme] != 1)
					{
						sdManager.Play();
						ChoosedColor[ChoosedTheme] = 1;
						ChangeSprites(nowObjects, ChoosedTheme, 1);
						ChangeTextsArrows(ChoosedTheme, 1);
					}
				}
				else if(hit.collider.tag == "ColorBlock2")
				{
					if(ChoosedColor[ChoosedTheme] != 2)
					{
						sdManager.Play();
						ChoosedColor[ChoosedTheme] = 2;
						ChangeSprites(nowObjects, ChoosedTheme, 2);
						ChangeTextsArrows(ChoosedTheme, 2);
					}
				}

				//왼쪽 좌우이동 버튼
				else if(hit.collider.tag == "ArrowL")
				{
					sdManager.Play();
					StartCoroutine(LerpObjects(1));
				}
				else if(hit.collider.tag == "ArrowR")
				{
					sdManager.Play();
					StartCoroutine(LerpObjects(-1));
				}
				//그밖의 버튼
				else
				{
					changeState = 1;
					pressX = curX;
				}

				if(hit.collider.tag != "Mute_BGM" && hit.collider.tag != "Mute_SoundEffect" && hit.collider.tag != "Pause")
				{
					if(setting.On)
					{
						setting.OpenClose();
					}
				}
			}
			else
			{
				if(setting.On)
				{
					setting.OpenClose();
				}
				changeState = 1;
				pressX = curX;
			}
		}

		if(changeState == 1)
		{
			// While the button is held, the same 0.05-unit threshold turns the press into a drag.
			if(Input.GetMouseButton(0))
			{
				float tempX = curX - pressX;

				if(!fingerMoved && Mathf.Abs(tempX) > 0.05f)
				{
					fingerMoved = true;
				}

				if(fingerMoved)
				{
					MoveObjects[nowObjects].transform.position = new Vector2(tempX, 0);
					MoveObjects[nextObjects].transform.position = new Vector2((tempX + 5.64f), 0);
					MoveObjects[prevObjects].transform.position = new Vector2((tempX - 5.64f), 0);
				}
			}
			else if(Input.GetMouseButtonUp(0))
			{
				// A release with no drag is a click, resolved by a second raycast at the release
				// point.
				if(fingerMoved == false) //이벤트 발생(클릭)
				{
					RaycastHit2D hit = TouchedButton(Input.mousePosition);

					if(hit.collider != null)
					{
						if(hit.collider.tag == "Button_Lock")
						{
							sdManager.Play();
							if(TotalMoney >= ThemeCost[ChoosedTheme * 3 + ChoosedColor[ChoosedTheme]])
							{
								StartCoroutine(ClickLock(1));
							}
							else
							{
								StartCoroutine(ClickLock(4));
							}
						}
						else if(hit.collider.tag == "Button_Yes")
						{
							sdManager.Play();
							StartCoroutine(ClickLock(2));
						}
						else if(hit.collider.tag == "Button_No")
						{
							sdManager.Play();
							StartCoroutine(ClickLock(3));
						}

						else if(hit.collider.tag == "Pause")
						{
							sdManager.Play();
							changeState = 0;
							setting.OpenClose();
						}
						else if(hit.collider.tag == "Mute_BGM")
						{
							sdManager.Play();
							changeState = 0;
							setting.HitBGMIcon();
						}
						else if(hit.collider.tag == "Mute_SoundEffect")
						{
							sdManager.Play();
							changeState = 0;
							setting.HitSoundEffectIcon();
						}

						else
						{
							if(canStart)
							{
								Color tempC = clickSpr.color;
								tempC.a = 1.0f;
								clickSpr.color = tempC;
								

								//테마 정보 저장
		                        PlayerPrefs.SetInt("Theme", ChoosedTheme);
								PlayerPrefs.SetInt("Color", ChoosedColor[ChoosedTheme]);
								PlayerPrefs.Save();

								sc_God.MainGS = AllGameSprites[ChoosedTheme * 3 + ChoosedColor[ChoosedTheme]];

		                        state = 2; //시작
							}
							changeState = 0;
						}
					}
					else
					{
						changeState = 0;
					}
				}
				else
				{
					// Mouse releases use only the ±2.8 position threshold to choose next, previous
					// or snap back.
					fingerMoved = false;

					//손가락 움직이는 도중에 손가락을 뗏을 때
						if(MoveObjects[nowObjects].transform.position.x > 2.8f)
						{
							StartCoroutine(LerpObjects(1));
						}
						else if(MoveObjects[nowObjects].transform.position.x < -2.8f)
						{
							StartCoroutine(LerpObjects(-1));
						}
						else
						{
							StartCoroutine(LerpObjects(0));
						}
				}
			}
		}
	}

    //다음, 이전 Color의 ChoosedTheme 번호를 찾아줌
	int FindNextTheme(bool Next_or_Prev, int nowTheme)
    {
    	//참이면 객체를 보는 시선에서 오른쪽 따라서 Theme번호는 왼쪽 방향이동
    	//거짓이면 객체를 보는 시선에서 왼쪽 따라서 Theme번호는 오른쪽 방향이동
        int temp = Next_or_Prev ? nowTheme + 1 : nowTheme - 1;
        if(temp >= 8) { temp = temp - 8; }
        else if(temp < 0)  { temp = temp + 8; }

        if(ColorBlocks[temp * 3] == null) //Theme색이 비어있을 경우 다음 Theme으로 색을 넘김
        {
            return FindNextTheme(Next_or_Prev, temp);
        }
        return temp;
    }

    //Lock화면이 갈 수 있는 상황인가
    void CheckCanStart()
	{
    	// During a carousel move or a drag the lock overlays are faded by position, and starting
    	// is disabled.
    	if(changeState == 2 || fingerMoved == true) //이벤트 발생중이라면
    	{
    		MoveLockObjects();
    		ClickText.SetActive(false);
			canStart = false;
    	}
		else if(ThemeCost[ChoosedTheme * 3 + ChoosedColor[ChoosedTheme]] != 0)
		{
			//Lock화면이 구입이 가능한 상황
			ClickText.SetActive(false);
			canStart = false;
		}
        else
        {
			ClickText.SetActive(true);
			canStart = true;
        }        
    }

    //테마 구입
    void BuyTheme(int theme, int color)
    {
    	int Num = theme * 3 + color;
    	int addMoney = (color == 0) ? -200 : -100;

    	ThemeCost[Num] = 0;

		TotalMoney += addMoney;
		moneyTxt.text = TotalMoney.ToString();
		AddMoneyText.GetComponent<sc_AddMoney>().ShowMoney(addMoney);

		string name = "ThemeCost" + Num.ToString();
		PlayerPrefs.SetInt(name, 0);
		PlayerPrefs.SetInt("TotalMoney", TotalMoney);
		PlayerPrefs.Save();

		//구입한 color가 기본 색상이라면 GrayMode제거
		if(color == 0)
		{
			// Buying the base colour reveals the three colour blocks (children 0..2) and the
			// markers over colours 1 and 2 (children 4 and 5), which are still unbought.
			MoveObjects[nowObjects].transform.GetChild(0).gameObject.SetActive(true);
			MoveObjects[nowObjects].transform.GetChild(1).gameObject.SetActive(true);
			MoveObjects[nowObjects].transform.GetChild(2).gameObject.SetActive(true);

			MoveObjects[nowObjects].transform.GetChild(4).gameObject.SetActive(true);
			MoveObjects[nowObjects].transform.GetChild(5).gameObject.SetActive(true);
		}
		else //색상1,2의 Lock이벤트가 발생했다면
		{
			// Buying colour 1 or 2 removes only that colour's marker, child 3+color.
			MoveObjects[nowObjects].transform.GetChild(color).gameObject.SetActive(true);
			MoveObjects[nowObjects].transform.GetChild(3 + color).gameObject.SetActive(false);
		}
    }

	//-- Lerp Object-------------------------------
	private IEnumerator LerpObjects(int direction)
	{
		Vector2[] origins = new Vector2[3];
		Vector2[] pos = new Vector2[3];
		
		// Blocks new presses, and tells MoveLockObjects not to copy positions, for the whole
		// animation.
		changeState = 2;

		if(direction == 1)
		{
			// Tells the menu music which theme is coming. For direction 0 the value is left as it
			// was.
			sc_MenuSoundManager.nextPlaying = prevTheme;
		}
		else if(direction == -1)
		{
			sc_MenuSoundManager.nextPlaying = nextTheme;
		}

		for(int i=0; i<3; i++)
		{
			origins[i] = MoveObjects[i].transform.position;
		}

		//Target position
		pos[nowObjects] = new Vector2(direction*5.64f, 0);
		pos[nextObjects] = new Vector2((direction + 1)*5.64f, 0);
		pos[prevObjects] = new Vector2((direction - 1)*5.64f, 0);

		float t = 0.0f;
		while (t < 1.0f)
		{	
			// Stops early once the current group is within 0.02 of its target, snapping all three
			// into place.
			if(Mathf.Abs(MoveObjects[nowObjects].transform.position.x - direction * 5.64f) < 0.02f)
			{
				MoveObjects[nowObjects].transform.position = pos[nowObjects];
				MoveObjects[nextObjects].transform.position = pos[nextObjects];
				MoveObjects[prevObjects].transform.position = pos[prevObjects];
				break;
			}

			if(t > 0.4f)
			{
				// t rises at 5 per second up to 0.4, then slows down. At t = 1 the rate is 5 -
				// 0.6*8.1 = 0.14 per second, which gives an ease-out.
				t += (5f - (t - 0.4f) * 8.1f) * Time.deltaTime;
			}
			else
			{
				t += 5f * Time.deltaTime;
			}

			if(t > 1.0f) { t = 1.0f; }

			MoveObjects[nowObjects].transform.position = Vector2.Lerp(origins[nowObjects], pos[nowObjects], t);
			MoveObjects[nextObjects].transform.position = Vector2.Lerp(origins[nextObjects], pos[nextObjects], t);
			MoveObjects[prevObjects].transform.position = Vector2.Lerp(origins[prevObjects], pos[prevObjects], t);
			LockObjects[0].transform.position = MoveObjects[0].transform.position;
			LockObjects[1].transform.position = MoveObjects[1].transform.position;
			LockObjects[2].transform.position = MoveObjects[2].transform.position;
			yield return null;
		}

		LockObjects[0].transform.position = MoveObjects[0].transform.position;
		LockObjects[1].transform.position = MoveObjects[1].transform.position;
		LockObjects[2].transform.position = MoveObjects[2].transform.position;

		if(direction == 1) //우 -> 좌 이동
		{
			// The group pushed to 11.28 wraps around to -5.64 and becomes the new previous slot.
			MoveObjects[nextObjects].transform.position = new Vector2(-5.64f, 0);

			// Every role moves down one index with wrap. For example now 0 / next 1 / prev 2
			// becomes now 2 / next 0 / prev 1.
			nowObjects = (nowObjects == 0) ? 2 : nowObjects - 1;
			nextObjects = (nextObjects == 0) ? 2 : nextObjects - 1;
			prevObjects = (prevObjects == 0) ? 2 : prevObjects - 1;

			nextTheme = ChoosedTheme;
			// Theme numbers shift the same way, and the only new neighbour is found by
			// FindNextTheme.
			ChoosedTheme = prevTheme;
			prevTheme = FindNextTheme(false, prevTheme);
			nowLockState = 0;
		}
		else if(direction == -1) //좌 -> 우
		{
			MoveObjects[prevObjects].transform.position = new Vector2(5.64f, 0);

			nowObjects = (nowObjects == 2) ? 0 : nowObjects + 1;
			nextObjects = (nextObjects == 2) ? 0 : nextObjects + 1;
			prevObjects = (prevObjects == 2) ? 0 : prevObjects + 1;

			prevTheme = ChoosedTheme;
			ChoosedTheme = nextTheme;
			nextTheme = FindNextTheme(true, nextTheme);
			nowLockState = 0;
		}
		
		//버려질 테마는 기본 테마로 초기화
		if(ThemeCost[prevTheme * 3 + ChoosedColor[prevTheme]] == 0)
		{
			if(direction == 1)
			{
				ChangeSprites(prevObjects, prevTheme, ChoosedColor[prevTheme]);
			}
		}
		else
		{
			ChoosedColor[prevTheme] = 0;
			ChangeSprites(prevObjects, prevTheme, 0);
		}

		if(ThemeCost[nextTheme * 3 + ChoosedColor[nextTheme]] == 0)
		{
			if(direction == -1)
			{
				ChangeSprites(nextObjects, nextTheme, ChoosedColor[nextTheme]);
			}
		}
		else
		{
			ChoosedColor[nextTheme] = 0;
			ChangeSprites(nextObjects, nextTheme, 0);
		}

		// Neighbours snap to their resting sizes. Only the current group animates its sizes, in
		// Update.
		ColorBlockScale(nextObjects);
		ColorBlockScale(prevObjects);

		// Undoes MoveLockObjects so the lock animations run again once the carousel is at rest.
		AnimLockObjects[0].enabled = true;
		AnimLockObjects[1].enabled = true;
		AnimLockObjects[2].enabled = true;
		
		changeState = 0;
	}

	//-- Change Sprites----------------------------
	private void ChangeSprites(int group, int themeNum, int colorNum)
	{
		int i;
		int tempColor = themeNum * 3 + colorNum;

		// Themes with no colour block sprites keep whatever block sprites the group already had.
		// The blocks are hidden below anyway.
		if(ColorBlocks[themeNum * 3] != null)
		{
			for(i = 0; i < 3; i++)
			{
				SprMoveObjects[group, i].sprite = ColorBlocks[themeNum * 3 + i];
			}
		}
		SprMoveObjects[group, 3].sprite = BackGrounds[tempColor];
		
		SprStaticObjects[group, 0].sprite = Titles[tempColor];
		SprStaticObjects[group, 1].sprite = TitleGears[tempColor];
		SprStaticObjects[group, 2].sprite = MainGears[tempColor];
		SprStaticObjects[group, 3].sprite = SmallGears[tempColor];
		// Two small-gear and two big-gear renderers share one sprite each.
		SprStaticObjects[group, 4].sprite = SmallGears[tempColor];
		SprStaticObjects[group, 5].sprite = BigGears[tempColor];
		SprStaticObjects[group, 6].sprite = BigGears[tempColor];

		// Colour blocks appear only when the base colour of the theme is owned. The markers on
		// colours 1 and 2 then show which of them are still unbought.
		if(ThemeCost[themeNum * 3] == 0 && ColorBlocks[themeNum * 3] != null)
		{
			//흑백 처리
			MoveObjects[group].transform.GetChild(0).gameObject.SetActive(true);
			MoveObjects[group].transform.GetChild(1).gameObject.SetActive(true);
			MoveObjects[group].transform.GetChild(2).gameObject.SetActive(true);

			//구입해서 now - grayocjects인지 now - other objects 인지 구분
			if(ThemeCost[themeNum * 3 + 1] == 0)
			{	MoveObjects[group].transform.GetChild(4).gameObject.SetActive(false);	}
			else
			{	MoveObjects[group].transform.GetChild(4).gameObject.SetActive(true);	}

			if(ThemeCost[themeNum * 3 + 2] == 0)
			{	MoveObjects[group].transform.GetChild(5).gameObject.SetActive(false);	}
			else
			{	MoveObjects[group].transform.GetChild(5).gameObject.SetActive(true);	}
		}
		else
		{
			MoveObjects[group].transform.GetChild(0).gameObject.SetActive(false);
			MoveObjects[group].transform.GetChild(1).gameObject.SetActive(false);
			MoveObjects[group].transform.GetChild(2).gameObject.SetActive(false);

			MoveObjects[group].transform.GetChild(4).gameObject.SetActive(false);
			MoveObjects[group].transform.GetChild(5).gameObject.SetActive(false);
		}


		//Lock화면 상태 변화(구입했는지)
		if(ThemeCost[tempColor] == 0)
		{
			LockObjects[group].gameObject.SetActive(false);
		}
		else
		{
			LockObjects[group].gameObject.SetActive(true);
			//가격에 따라 다른 배경 표시
			if(ThemeCost[tempColor] == 100)
			{
				LockObjects[group].transform.GetChild(2).gameObject.SetActive(true);
				LockObjects[group].transform.GetChild(3).gameObject.SetActive(false);

				LockObjects[group].transform.GetChild(4).gameObject.SetActive(true);
				LockObjects[group].transform.GetChild(5).gameObject.SetActive(false);
			}
			else
			{
				LockObjects[group].transform.GetChild(3).gameObject.SetActive(true);
				LockObjects[group].transform.GetChild(2).gameObject.SetActive(false);

				LockObjects[group].transform.GetChild(5).gameObject.SetActive(true);
				LockObjects[group].transform.GetChild(4).gameObject.SetActive(false);
			}

			AnimLockObjects[group].SetInteger("state", 0);
			if(group == nowObjects)
			{
				nowLockState = 0;
			}
		}
	}

	//-- Change TextsArrows--------------------------
	private void ChangeTextsArrows(int themeNum, int colorNum)
	{
		int Num = themeNum * 3 + colorNum;
		
		clickSpr.color = StartColors[Num];

		scoreTxt.color = TextColors[Num];

		arrowLSpr.color = ArrowColors[Num];
		arrowRSpr.color = ArrowColors[Num];
	}

	//-- Change Statics----------------------------
	void Change_Statics()
	{
		float objX = MoveObjects[nowObjects].transform.position.x;
		int i;
		
		int nowTheme = ChoosedTheme * 3 + ChoosedColor[ChoosedTheme];
		int otherTheme = nowTheme;
		// x above 0.01 means the current group is moving right, so the previous theme is coming
		// in. On the first frame of that direction, the incoming set is drawn on top and starts
		// fully transparent.
		if(objX > 0.01f)
        {
        	otherTheme = prevTheme * 3 + ChoosedColor[prevTheme];
			if(moveDirection != 1)
			{
				moveDirection = 1;
				for (i = 0; i < 7; i++)
				{			
					SprStaticObjects[prevObjects, i].sortingOrder = 3;
					SprStaticObjects[nowObjects, i].sortingOrder = 2;
					SprStaticObjects[nextObjects, i].sortingOrder = 1;
					SprStaticObjects[prevObjects, i].color = new Color(1f, 1f, 1f, 0f);
				}
			}
		}
		else if(objX < -0.01f)
		{
        	otherTheme = nextTheme * 3 + ChoosedColor[nextTheme];
			if(moveDirection != -1)
			{
				moveDirection = -1;
				for (i = 0; i < 7; i++)
				{			
					SprStaticObjects[nextObjects, i].sortingOrder = 3;
					SprStaticObjects[nowObjects, i].sortingOrder = 2;
					SprStaticObjects[prevObjects, i].sortingOrder = 1;
					SprStaticObjects[nextObjects, i].color = new Color(1f, 1f, 1f, 0f);
				}
			}
		}
		else
		{
			// Back at centre, both neighbour sets are hidden once.
			if(moveDirection != 0)
			{
				moveDirection = 0;
				for (i = 0; i < 7; i++)
				{
					SprStaticObjects[prevObjects, i].color = new Color(1f, 1f, 1f, 0f);
					SprStaticObjects[nextObjects, i].color = new Color(1f, 1f, 1f, 0f);
				}
			}
		}

		// The fade ratio is the fraction of the 5.64 spacing covered. At x = 2.82 the ratio is
		// 0.5: the incoming set is at alpha 0.5 and the current set is at 2 - 1 = 1. At x = 4.23
		// they are at 0.75 and 0.5, so the current set only starts to fade after halfway.
		float otherObjAlpha = (Mathf.Abs(objX)) / 5.64f;
		for (i = 0; i < 7; i++)
		{
			if (moveDirection == 1)
			{
				SprStaticObjects[prevObjects, i].color = new Color(1f, 1f, 1f, otherObjAlpha);
				SprStaticObjects[nowObjects, i].color = new Color(1f, 1f, 1f, 2f - otherObjAlpha - otherObjAlpha);
			}
			else if(moveDirection == -1)
			{
				SprStaticObjects[nextObjects, i].color = new Color(1f, 1f, 1f, otherObjAlpha);
				SprStaticObjects[nowObjects, i].color = new Color(1f, 1f, 1f, 2f - otherObjAlpha - otherObjAlpha);
			}
		}

		if(moveDirection != 0)
		{
			// The text and arrow colours blend by the same ratio between the two pairs.
			clickSpr.color = Color.Lerp(StartColors[nowTheme], StartColors[otherTheme], otherObjAlpha);
			scoreTxt.color = Color.Lerp(TextColors[nowTheme], TextColors[otherTheme], otherObjAlpha);
			arrowLSpr.color = arrowRSpr.color = Color.Lerp(ArrowColors[nowTheme], ArrowColors[otherTheme], otherObjAlpha);
		}
	}

	//-- 움직이는 숫자 텍스트, 장식 -------------------
	private void DynamicObjects()
	{
 		//-- 터치하세요 심장박동-------------------
		Color tempC = clickSpr.color;
		// Pulses the prompt alpha between 0.5 and 1.5 in a cycle of 2/3 of a second (PingPong of
		// time*3 over 1). Values above 1 look fully opaque.
		tempC.a = Mathf.Lerp(0.5f, 1.5f, Mathf.PingPong(Time.time * 3f, 1f) ); //알파값 계속 변하도록
		clickSpr.color = tempC; //변한 값을 적용시킴

		// ArrowR's x drives both arrows. Translate works in each arrow's local space.
		float pos = ArrowR.transform.position.x;

		// While anything is busy the arrows slide out toward 2.28, faster the farther they are. At
		// rest they return to 2.18 and are snapped to their exact mirrored positions once they
		// pass it.
		if(changeState != 0)
		{
			if(pos < 2.28f)
			{
				ArrowL.transform.Translate((0.2f + (2.28f - pos) * 8) * Time.deltaTime, 0f, 0f);
				ArrowR.transform.Translate((0.2f + (2.28f - pos) * 8) * Time.deltaTime, 0f, 0f);
			}
		}
		else
		{
			if(pos > 2.18f)
			{
				ArrowL.transform.Translate(-(0.2f + (pos - 2.18f) * 8) * Time.deltaTime, 0f, 0f);
				ArrowR.transform.Translate(-(0.2f + (pos - 2.18f) * 8) * Time.deltaTime, 0f, 0f);
				if(ArrowR.transform.position.x < 2.18f)
				{
					ArrowL.transform.position = new Vector2(-2.18f, -0.08f);
					ArrowR.transform.position = new Vector2(2.18f, -0.08f);
				}
			}
		}
		
	}

	/// <summary>
	/// Sets the colour block sizes of one group: the selected block goes to 0.6 and the others to
	/// 0.5. The current group moves 1 unit per second toward these sizes, so 0.5 → 0.6 takes 0.1 s.
	/// Other groups snap. The selected index comes from the theme shown in that group's role.
	/// </summary>
	private void ColorBlockScale(int Objects)
	{
		int range;
		if(Objects == nowObjects)
		{
			range = ChoosedColor[ChoosedTheme];
		}
		else if(Objects == nextObjects)
		{
			range = ChoosedColor[nextTheme];
		}
		else
		{
			range = ChoosedColor[prevTheme];
		}

		Transform[] objects = new Transform[3];


		for(int i=0; i<3; i++)
		{
			objects[i] = MoveObjects[Objects].transform.GetChild(i);

			if(i == range)
			{
				if(Objects == nowObjects)
				{
					if(objects[i].transform.localScale.x < 0.6f)
					{
						objects[i].transform.localScale += new Vector3(Time.deltaTime, Time.deltaTime, 0f);

						if(objects[i].transform.localScale.x > 0.6f)
						{
							objects[i].transform.localScale = new Vector2(0.6f, 0.6f);
						}
					}
				}
				else
				{
					objects[i].transform.localScale = new Vector2(0.6f, 0.6f);
				}

				
			}
			else
			{
				if(Objects == nowObjects)
				{
					if(objects[i].transform.localScale.x > 0.5f)
					{
						objects[i].transform.localScale -= new Vector3(Time.deltaTime, Time.deltaTime, 0f);

						if(objects[i].transform.localScale.x < 0.5f)
						{
							objects[i].transform.localScale = new Vector2(0.5f, 0.5f);
						}
					}
				}
				else
				{
					objects[i].transform.localScale = new Vector2(0.5f, 0.5f);
				}

				
			}

			if(i > 0)
			{
				// The markers over blocks 1 and 2 (children 4 and 5) copy the block scale so they
				// stay the same size.
				MoveObjects[Objects].transform.GetChild(3 + i).transform.localScale = objects[i].transform.localScale;
			}
		}
	}

	//순식간에 지나가는 것을 방지하고 temp 보간
	void MoveLockObjects()
	{
		AnimLockObjects[0].enabled = false;
		AnimLockObjects[1].enabled = false;
		AnimLockObjects[2].enabled = false;
		for (int i = 0; i < 3; ++i)
		{
			// During a drag the locks follow the groups here. During LerpObjects (changeState 2)
			// that coroutine moves them itself.
			if(changeState != 2)
			{
				LockObjects[i].transform.position = MoveObjects[i].transform.position;
			}

			if(LockObjects[i].gameObject.activeSelf == true)
			{
				//Lock화면들 투명도 추가
				float pos = Mathf.Abs(LockObjects[i].transform.position.x);
				// The alpha falls linearly from 1 at centre to 0 at 3 units. For example x = 1.5
				// gives 0.5.
				float alpha = (pos < 3) ? 1f - (pos / 3f) : 0f;

				if(i == nowObjects)
				{
					// At the closed state (0), renderers 0..3 of the current lock are faded. Once
					// the animator has moved on, renderer 0 and the confirmation renderers 4..7
					// are faded instead.
					if(nowLockState == 0)
					{
						for (int j = 0; j < 4; j++)
						{
							SprLockObjects[i, j].color = new Color(1f, 1f, 1f, alpha);
						}
					}
					else
					{
						SprLockObjects[i, 0].color = new Color(1f, 1f, 1f, alpha);
						for (int j = 4; j < 8; j++)
						{
							SprLockObjects[i, j].color = new Color(1f, 1f, 1f, alpha);
						}
					}
				}
				else
				{
					for (int j = 0; j < 4; j++)
					{
						SprLockObjects[i, j].color = new Color(1f, 1f, 1f, alpha);
					}
				}
			}
		}
	}

	/// <summary>
	/// Plays one lock step and holds changeState at 3 until it ends, so no new press is taken. 1 =
	/// open the confirmation, 2 = confirm and buy, 3 = decline, 4 = cannot-buy reaction. This
	/// parameter hides the game-state field, so it does not touch the fade phase.
	/// </summary>
	private IEnumerator ClickLock(int state)
	{
		changeState = 3;

		// Steps 1..3 set the animator's integer state and are mirrored in nowLockState. Step 4
		// fires a one-shot trigger and leaves the lock at 0.
		if(state <= 3)
		{
			AnimLockObjects[nowObjects].SetInteger("state", state);
			nowLockState = state;
		}
		else
		{
			AnimLockObjects[nowObjects].SetTrigger("cannotBuy");
			nowLockState = 0;
		}

		if(state == 2)
		{
			// The purchase happens at once, so the money text and saved prices change before the
			// animation finishes.
			BuyTheme(ChoosedTheme, ChoosedColor[ChoosedTheme]);
		}

		float timer = 0.0f;

		// Wait times per step. 0.4 s for the prompt, 0.5 s for yes or no, and 0.2 s otherwise. A
		// negative wait for step 0 means the loop never runs.
		float waitTime;
		if(state == 0)
		{
			waitTime = -0.01f;
		}
		else if(state == 1)
		{
			waitTime = 0.4f;
		}
		else if(state == 2 || state == 3)
		{
			waitTime = 0.5f;
		}
		else
		{
			waitTime = 0.2f;
		}

		while(timer < waitTime)
		{
			timer += Time.deltaTime;
			yield return null;
		}

		if(state == 2)
		{
			// After a purchase the lock on the current group is removed. After a decline,
			// nowLockState returns to the closed state.
			LockObjects[nowObjects].SetActive(false);
		}
		else if(state == 3)
		{
			nowLockState = 0;
		}

		changeState = 0;
	}
}
