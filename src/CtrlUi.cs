using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the in-game overlays: the stage title, the failed title, the pause menu, the goal view and
/// the fade back to the title scene.
/// </summary>
public class CtrlUi : MonoBehaviour {
	//UI에 관련된 컨트롤러를 관리하는 스크립트 입니다.

	private const float titleSpeed = 100f; //animation에 관한 변수를 맞추어 주기 위해 스피드를 지정해줌.
	//타이틀로 돌아갈 때 화면을 서서히 가리는 블랙 스크린
	public SpriteRenderer blackScreen;
	public CtrlGame ctrlGame; //game 에 관한 실행 부분은 컨트롤로에게 맡김
	public CtrlBgm ctrlBgm; //브금에 관한 실행은 컨트롤러에게 맡김
	public CtrlSfx ctrlSfx; //효과음에 관한 실행 역시 컨트롤러에게 맡김
	private float blackAlpha; //검은 화면의 정도

	//UI에 게임 시작시 타이틀에 관한 ui 리스트
	private ApiSaveLoad apiSaveLoad;
	private DataSetting dataSetting;
	public Text txtTitle, txtFailedTitle;
	private bool isAnimTitle, isAnimFailed, animTitleReverse;
	private int timerCount;
	private float titleAlpha;
	private Vector3 titlePos, titleOutPos;

	//UI에 PuseMenu에 관한 ui 리스트
	public GameObject viewPauseMenu;
	public Image imgFade, imgBtContinue, imgBtRestart, imgBtMusic, imgBtMenu, imgBtSound;
	private float pauseItemAlpha, pauseMenuFadeAlpha;
	private bool isReturnTitle;
	private bool isRestart;
	private bool isPauseAnim;
	private bool isMusic;
	private bool isSfx;
	private bool paused;

	//UI의 GameComplete에 관한 ui 리스트
	public Text txtGoalTitle, txtTotalAttempt, txtBestAttempt, txtTotalAttemptNum, txtBestAttemptNum;
	private int attempts, best;
	private bool isGoalView, isGoalReverse;
	private float goalAlpha, attemptAlpha, bestAlpha;
	private Vector3 goalTitlePos, totalAttemptPos, bestAttemptPos, goalTitleOutPos, totalAttemptOutPos, bestAttemptOutPos;
	private GameObject camRig;

	// Use this for initialization
	void Start () {
		//APK 를 로드할 때에 설정값을 가져옴.
		apiSaveLoad = new ApiSaveLoad ();
		dataSetting = new DataSetting ();
		dataSetting = apiSaveLoad.LoadSetting ();

		if (dataSetting != null) {
			//설정된 값에는 음악과 효과음을 전부 가져옴.
			isMusic = dataSetting.isMusic;
			isSfx = dataSetting.isSfx;
		} else {
			//설정값이 없을 때 음악과 효과음을 전부 true.
			isMusic = true;
			isSfx = true;
		}

		blackAlpha = 0;
		timerCount = 0;
		isAnimTitle = true;
		isAnimFailed = false;
		animTitleReverse = false;

		//타이틀에 관한 리스트
		titlePos = new Vector3 (0f, 350f, 0);
		titleOutPos = new Vector3 (0, 450f, 0);

		//퍼즈메뉴에 대한 설정
		isPauseAnim = false;
		isRestart = false;
		paused = false;
		pauseItemAlpha = 0;
		pauseMenuFadeAlpha = 0;

		if (!isMusic) {
			// This tint does not pass an alpha, so alpha becomes 1; AnimPauseMenu later overwrites
			// the alpha while it fades.
			imgBtMusic.color = new Color (45f/255f, 45f/255f, 45f/255f);
		}
		if (!isSfx) {
			imgBtSound.color = new Color (45f/255f, 45f/255f, 45f/255f);
		}

		//게임 완료 ui에 대한 변수 초기화
		goalTitlePos = new Vector3 (0, 350f, 0);
		totalAttemptPos = new Vector3 (-80f, 150f, 0);
		bestAttemptPos = new Vector3 (-80f, 50f, 0);
		goalTitleOutPos = new Vector3 (0, 450f, 0);
		totalAttemptOutPos = new Vector3 (-80f, 250f, 0);
		bestAttemptOutPos = new Vector3 (-80f, 150f, 0);
		goalAlpha = 0;
		attemptAlpha = 0;
		bestAlpha = 0;
		isGoalView = false;
		isGoalReverse = false;
		isReturnTitle = false;

		//카메라 리그
		camRig = GameObject.FindGameObjectWithTag ("CamRig");
	}
	
	// Update is called once per frame
	void Update () {
		// The black screen follows the camera rig every frame so it covers the view wherever the
		// camera is.
		blackScreen.transform.position = camRig.transform.position;

		//타이틀 애니메이션 실행
		if (isAnimTitle) {
			AnimTitle ();
		}

		//퍼즈메뉴 애니메이션 실행
		if (isPauseAnim) {
			AnimPauseMenu ();
		}

		//메뉴(타이틀스테이지로)로 돌아가기 애니메이션 실행
		if (isReturnTitle) {
			AnimReturnTitle ();
		}

		//얼마나 끝마쳤는지를 표시해주는 화면 애니메이션 실행
		if (isGoalView) {
			AnimGoalView ();
		}

		//실패했을 때에 화면 애니메이션 실행
		if (isAnimFailed) {
			AnimFailedTitle ();
		}
	}

	//--------------타이틀에 관한 UI에 대한 실행 함수입니다..
	//텍스트가 레이블에서 나타났다 사라지는 형식이고 조금씩 이동하게 해주는 설정을 변경합니다.
	private void AnimTitle() {
		// The alpha is (451 - y) / 100: it is 1 at y=351 and 0 near 451, so it fades in while the
		// text moves down to 350 and fades out as it rises to 450.
		titleAlpha = (451 - txtTitle.transform.localPosition.y) / titleSpeed;

		if (!animTitleReverse) {
			txtTitle.transform.localPosition = Vector3.MoveTowards (txtTitle.transform.localPosition, titlePos, titleSpeed * Time.deltaTime);
			txtTitle.color = new Color (txtTitle.color.r, txtTitle.color.g, txtTitle.color.b, titleAlpha);


			if (txtTitle.transform.localPosition.y == titlePos.y) {
				timerCount++;

				// 60 frames is one second only at 60 fps, because the counter counts frames rather
				// than time.
				if (timerCount >= 60) {//1초가 지나게 되면 설정 변경이 되도록 함.
					animTitleReverse = true;
					timerCount = 0;
				}
			}
		} else {
			txtTitle.transform.localPosition = Vector3.MoveTowards (txtTitle.transform.localPosition, titleOutPos, titleSpeed * Time.deltaTime);
			txtTitle.color = new Color (txtTitle.color.r, txtTitle.color.g, txtTitle.color.b, titleAlpha);


			if (txtTitle.transform.localPosition.y == titleOutPos.y) {
				isAnimTitle = false;
				animTitleReverse = false;
				txtTitle.color = new Color (txtTitle.color.r, txtTitle.color.g, txtTitle.color.b, 0);
			}
		}
	}

	//UI에 실패 화면에 대한 애니메이션
	//텍스트가 레이블에 나타났다 사라지는 형식이고 조금씩 이동하게 해주는 설정을 변경합니다.
	private void AnimFailedTitle() {
		// The failed title shares titlePos, titleOutPos, animTitleReverse and timerCount with
		// AnimTitle; ShowFailedTitle stops AnimTitle first, so the two never run at once.
		titleAlpha = (451 - txtFailedTitle.transform.localPosition.y) / titleSpeed;

		if (!animTitleReverse) {
			txtFailedTitle.transform.localPosition = Vector3.MoveTowards (txtFailedTitle.transform.localPosition, titlePos, titleSpeed * Time.deltaTime);
			txtFailedTitle.color = new Color (txtFailedTitle.color.r, txtFailedTitle.color.g, txtFailedTitle.color.b, titleAlpha);

			if (txtFailedTitle.transform.localPosition.y == titlePos.y) {
				timerCount++;

				if (timerCount >= 60) { //1초가 지나게 되면 설정 변경이 되도록 함.
					animTitleReverse = true;
					timerCount = 0;
				}
			}
		} else {
			txtFailedTitle.transform.localPosition = Vector3.MoveTowards (txtFailedTitle.transform.localPosition, titleOutPos, titleSpeed * Time.deltaTime);
			txtFailedTitle.color = new Color (txtFailedTitle.color.r, txtFailedTitle.color.g, txtFailedTitle.color.b, titleAlpha);

			if (txtFailedTitle.transform.localPosition.y == titleOutPos.y) {
				isAnimFailed = false;
				animTitleReverse = false;
				txtFailedTitle.color = new Color (txtFailedTitle.color.r, txtFailedTitle.color.g, txtFailedTitle.color.b, 0);
				//실패화면의 애니메이션이 끝나면 게임을 리셋해주도록 해줌.
				ctrlGame.GameReset ();
			}
		}
	}

	//맨처음 화면으로 돌아가기를 실행했을 때 서서히 암전되도록 한 후에 타이틀 스테이지로 돌아가도록 해줍니다.
	private void AnimReturnTitle () {
		// At +0.01 per frame the screen reaches full black after 100 frames, and only then does
		// the title scene load.
		blackAlpha += 0.01f;
		blackScreen.color = new Color (0, 0, 0, blackAlpha);

		//화면이 완전히 어두워졌는지 확인
		if (blackAlpha >= 1) {
			SceneManager.LoadScene ("TitleScene"); //타이틀 씬으로 돌아가도록 해줌.
		}
	}

	//-------Game Complete에 대한 UI 애니메이션 표시
	//Game Complate UI => 표시 부분에 대한 애니메이션을 실행해주는 부분. 타이틀 UI과 동일하게 lable에 있는 text가 나타났다 사라지는 방식으로 되어있음.
	private void AnimGoalView() {
		// Each alpha runs from 0 at its out position to 1 when the item is 100 below it; for
		// example, the goal title at y=350 gives (450 - 350) / 100 = 1.
		goalAlpha = (goalTitleOutPos.y - txtGoalTitle.transform.localPosition.y) / titleSpeed;
		attemptAlpha = (totalAttemptOutPos.y - txtTotalAttempt.transform.localPosition.y) / titleSpeed;
		bestAlpha = (bestAttemptOutPos.y - txtBestAttempt.transform.localPosition.y) / titleSpeed;

		//총 시도 회수
		txtTotalAttemptNum.text = attempts.ToString();
		//베스트 기록
		txtBestAttemptNum.text = best.ToString();

		if (!isGoalReverse) {
			//게임 클리어 문구와 총시도 횟수 그리고 베스트 기록이 일정 간격으로 띄어지며 이동하도록 해주는 부분
			txtGoalTitle.transform.localPosition = Vector3.MoveTowards (txtGoalTitle.transform.localPosition, goalTitlePos, titleSpeed * Time.deltaTime);
			txtGoalTitle.color = new Color (txtGoalTitle.color.r, txtGoalTitle.color.g, txtGoalTitle.color.b, goalAlpha);

			// The items start in a cascade: the attempts row starts moving once the title has
			// covered a quarter of its 100-unit path (y < 425), and the best row starts once the
			// attempts row has done the same.
			if (txtGoalTitle.transform.localPosition.y < (goalTitlePos.y + ((goalTitleOutPos.y - goalTitlePos.y) * 0.75f))) {
				//총 시도 횟수
				txtTotalAttempt.transform.localPosition = Vector3.MoveTowards (txtTotalAttempt.transform.localPosition, totalAttemptPos, titleSpeed * Time.deltaTime);
				txtTotalAttempt.color = new Color (txtTotalAttempt.color.r, txtTotalAttempt.color.g, txtTotalAttempt.color.b, attemptAlpha);

				// The number labels copy only the y of their caption, so they keep their own x and
				// move together with it.
				txtTotalAttemptNum.transform.localPosition = new Vector3 (txtTotalAttemptNum.transform.localPosition.x, txtTotalAttempt.transform.localPosition.y, 0);
				txtTotalAttemptNum.color = new Color (txtTotalAttemptNum.color.r, txtTotalAttemptNum.color.g, txtTotalAttemptNum.color.b, attemptAlpha);

				if (txtTotalAttempt.transform.localPosition.y < (totalAttemptPos.y + ((totalAttemptOutPos.y - totalAttemptPos.y) * 0.75f))) {
					//베스트 기록
					txtBestAttempt.transform.localPosition = Vector3.MoveTowards (txtBestAttempt.transform.localPosition, bestAttemptPos, titleSpeed * Time.deltaTime);
					txtBestAttempt.color = new Color (txtBestAttempt.color.r, txtBestAttempt.color.g, txtBestAttempt.color.b, bestAlpha);

					txtBestAttemptNum.transform.localPosition = new Vector3 (txtBestAttemptNum.transform.localPosition.x, txtBestAttempt.transform.localPosition.y, 0);
					txtBestAttemptNum.color = new Color (txtBestAttemptNum.color.r, txtBestAttemptNum.color.g, txtBestAttemptNum.color.b, bestAlpha);
				}
			}

			if (txtBestAttempt.transform.localPosition.y == bestAttemptPos.y) {
				//1.2초후부터 사라지도록 함.
				timerCount++;

				// 70 frames is about 1.2 seconds at 60 fps.
				if (timerCount >= 70) {
					isGoalReverse = true;
					timerCount = 0;
				}
			}
		} else {
			//게임 클리어 문구와 총시도 횟수 그리고 베스트 기록이 일정 간격으로 띄어지며 이동하도록 해주는 부분
			txtGoalTitle.transform.localPosition = Vector3.MoveTowards (txtGoalTitle.transform.localPosition, goalTitleOutPos, titleSpeed * Time.deltaTime);
			txtGoalTitle.color = new Color (txtGoalTitle.color.r, txtGoalTitle.color.g, txtGoalTitle.color.b, goalAlpha);

			// On the way out the order is the same: the next row follows once the row above has
			// moved past a quarter of its path upward.
			if (txtGoalTitle.transform.localPosition.y > (goalTitlePos.y + ((goalTitleOutPos.y - goalTitlePos.y) * 0.25f))) {
				//총 시도 횟수
				txtTotalAttempt.transform.localPosition = Vector3.MoveTowards (txtTotalAttempt.transform.localPosition, totalAttemptOutPos, titleSpeed * Time.deltaTime);
				txtTotalAttempt.color = new Color (txtTotalAttempt.color.r, txtTotalAttempt.color.g, txtTotalAttempt.color.b, attemptAlpha);

				txtTotalAttemptNum.transform.localPosition = new Vector3 (txtTotalAttemptNum.transform.localPosition.x, txtTotalAttempt.transform.localPosition.y, 0);
				txtTotalAttemptNum.color = new Color (txtTotalAttemptNum.color.r, txtTotalAttemptNum.color.g, txtTotalAttemptNum.color.b, attemptAlpha);

				if (txtTotalAttempt.transform.localPosition.y > (totalAttemptPos.y + ((totalAttemptOutPos.y - totalAttemptPos.y) * 0.25f))) {
					//베스트 기록
					txtBestAttempt.transform.localPosition = Vector3.MoveTowards (txtBestAttempt.transform.localPosition, bestAttemptOutPos, titleSpeed * Time.deltaTime);
					txtBestAttempt.color = new Color (txtBestAttempt.color.r, txtBestAttempt.color.g, txtBestAttempt.color.b, bestAlpha);

					txtBestAttemptNum.transform.localPosition = new Vector3 (txtBestAttemptNum.transform.localPosition.x, txtBestAttempt.transform.localPosition.y, 0);
					txtBestAttemptNum.color = new Color (txtBestAttemptNum.color.r, txtBestAttemptNum.color.g, txtBestAttemptNum.color.b, bestAlpha);
				}
			}

			// The whole position vector is compared here, unlike the y-only checks elsewhere; its
			// x has to equal -80 exactly as well.
			if (txtBestAttempt.transform.localPosition == bestAttemptOutPos) {
				isGoalView = false;
				isGoalReverse = false;
				ctrlGame.GameWon (); //애니메이션 실행이 끝나면 게임을 리셋 하기 위해 해당 부분 실행 시켜줌.
			}
		}
	}

	//------------퍼즈메뉴에 대한 설정 및 애니메이션 구현
	//UI에 관한 퍼즈메뉴을 실행X
	//게임을 일시정지, 음악 ON/OFF 및 뒤로가기 버튼에 대한 이미지와 실행관련 부분 설정.
	private void AnimPauseMenu() {
		if (paused) {
			// The fade goes up 5 per frame from 0, so it hits 150 exactly after 30 frames; a start
			// value that is not a multiple of 5 would overshoot and the fade would never stop.
			pauseMenuFadeAlpha += 5f; //서서히 나타나도록 서서히 투명도를 올려줌.

			if (pauseMenuFadeAlpha == 150f) {
				isPauseAnim = false; //투명도가 150이 되면 애니메이션을 실행X
			}
		} else {
			pauseMenuFadeAlpha -= 5f; //서서히 없어지도록 서서히 투명도를 내려줌.

			if (pauseMenuFadeAlpha <= 0) {
				isPauseAnim = false; //투명도가 0이 되면 애니메이션을 실행X

				viewPauseMenu.SetActive (false); //pauseMenu를 보이지 않도록 설정
				// The game is unpaused only when the fade-out finishes, so play stays frozen
				// during the animation.
				ctrlGame.isPaused = false; //게임에 대한 pausemenu 부분의 체크 변수 설정

				//만약 재시작이 눌렸다면 게임을 리셋 해주도록 해줌.
				if (isRestart) {
					ctrlGame.GameReset ();
				}
			}
		}

		// The buttons use 1.7 times the backdrop alpha: 150 × 1.7 = 255 gives fully opaque buttons
		// while the backdrop is at 150/255.
		pauseItemAlpha = 1.7f * pauseMenuFadeAlpha; //각 버튼별로 페이드 인/아웃되는 정도를 조절하여 pauseMenu보다 빠르게 나타났다 사라지도록 변경해줌.

		//pauseMenu 와 각 버튼들에 대한 투명도 설정.
		imgFade.color = new Color (imgFade.color.r, imgFade.color.g, imgFade.color.b, pauseMenuFadeAlpha / 255f);
		imgBtContinue.color = new Color (imgBtContinue.color.r, imgBtContinue.color.g, imgBtContinue.color.b, pauseItemAlpha / 255f);
		imgBtRestart.color = new Color (imgBtRestart.color.r, imgBtRestart.color.g, imgBtRestart.color.b, pauseItemAlpha / 255f);
		imgBtMusic.color = new Color (imgBtMusic.color.r, imgBtMusic.color.g, imgBtMusic.color.b, pauseItemAlpha / 255f);
		imgBtMenu.color = new Color (imgBtMenu.color.r, imgBtMenu.color.g, imgBtMenu.color.b, pauseItemAlpha / 255f);
		imgBtSound.color = new Color (imgBtSound.color.r, imgBtSound.color.g, imgBtSound.color.b, pauseItemAlpha / 255f);
	}

	//버튼 실행에 관한 함수입니다.
	//버튼이 클릭되었을 때 실행부분을 조건에 맞추어 작동할 수 있도록 해줍니다.
	public void PauseClicked() {
		//게임 완료상태에서는 실행을 시키지 못하도록 함.
		if (!ctrlGame.isGameEnd) {
			viewPauseMenu.SetActive (true);
			paused = true;
			isPauseAnim = true;
			pauseMenuFadeAlpha = 0;
			pauseItemAlpha = 0;

			//퍼즈메뉴를 실행하게 되면 게임이 일시정지 되도록 해준다.
			ctrlGame.isPaused = true;
		}
	}

	//퍼즈메뉴를 실행했을 때 계속 화면으로 돌아가기를 클릭했을 때
	//해당 상황에 대한 애니메이션 설정을 변경해줌.
	public void ContinueClicked() {
		paused = false;
		isPauseAnim = true;
		// Starting from 150 and 255 matches the fully shown state, so the fade-out begins from
		// full opacity.
		pauseMenuFadeAlpha = 150;
		pauseItemAlpha = 255;
		isRestart = false;
	}

	//퍼즈메뉴를 실행했을 때 재시작 버튼을 클릭했을 때
	//해당 상황에 대한 애니메이션 설정을 변경해줌.
	public void RestartClicked() {
		paused = false;
		isPauseAnim = true;
		pauseMenuFadeAlpha = 150;
		pauseItemAlpha = 255;
		isRestart = true;
	}

	//게임중 ui(퀵 버튼)에 구현되어 있는 새로고침을 클릭했을 때에 실행부분.
	//애니메이션 실행X 바로 화면 리셋함.
	public void QuickRestartClicked() {
		// Ignored once the game has ended, so a quick restart cannot interrupt the goal or failure
		// sequence.
		if (!ctrlGame.isGameEnd) {
			ctrlGame.GameReset ();
		}
	}

	//타이틀 화면으로 돌아가기를 클릭했을 때 실행부분.
	//perse화면에 블랙 스크린을 실행시키고 타이틀 스테이지로 돌아가도록 해줌.
	public void MenuClicked() {
		isReturnTitle = true;
		blackScreen.gameObject.SetActive (true);
		// Clearing musicIntro is what lets the background music fade out during the return to the
		// title screen.
		ctrlBgm.musicIntro = false;
	}

	//사운드 버튼을 클릭했을 때에 ui설정을 변경해줌.
	//클릭했을 때 이전에 사운드를 끄지 않은 상황이라면 sfx를 실행X 버튼 이미지 변경
	//이전에 사운드를 끄지 않은 상황이라면 버튼이미지 변경
	public void SoundClicked() {
		isSfx = !isSfx;
		ctrlSfx.IsSfx (isMusic, isSfx);

		if (isSfx) {
			// These tints also force alpha to 1, whatever the current pause-fade alpha is.
			imgBtSound.color = new Color (255f / 255f, 255f / 255f, 255f / 255f);
		} else {
			imgBtSound.color = new Color (45f / 255f, 45f / 255f, 45f / 255f);
		}
	}

	//음악 버튼을 클릭했을 때에 ui설정을 변경해줌.
	//클릭했을 때 이전에 음악을 끄지 않은 상황이라면 브금을 실행X 버튼 이미지 변경
	//이전에 음악을 끄지 않은 상황이라면 버튼이미지 변경
	public void MusicClicked() {
		isMusic = !isMusic;
		ctrlBgm.IsMusic (isMusic, isSfx);

		if (isMusic) {
			imgBtMusic.color = new Color (255f / 255f, 255f / 255f, 255f / 255f);
		} else {
			imgBtMusic.color = new Color (45f / 255f, 45f / 255f, 45f / 255f);
		}
	}

	//게임 컨트롤러가 게임 종료 및 성공여부를 확인하도록 한 후 해당 성공의 정도를 컨트롤러에서 받아 프린트하도록 해줌.
	public void ShowGoalView(int atmpt, int bst) {
		attempts = atmpt;
		best = bst;
		isGoalView = true;
	}

	//실패한 게임의 애니메이션을 실행하는 부분입니다.
	//ui 컨트롤러에서 컨트롤
	public void ShowFailedTitle() {
		//스테이지 타이틀이 아직 나오는 중이면 멈추고 숨김 (같은 변수를 쓰기 때문)
		isAnimTitle = false;
		animTitleReverse = false;
		timerCount = 0;
		txtTitle.color = new Color (txtTitle.color.r, txtTitle.color.g, txtTitle.color.b, 0);
		isAnimFailed = true;
	}
}
