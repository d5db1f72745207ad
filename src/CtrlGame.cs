using UnityEngine;
using UnityEngine.SceneManagement;

public class CtrlGame : MonoBehaviour {
	//스테이지의 게임 진행에 관련된 컨트롤러입니다.
	public CtrlUi ctrlUi; //ui 에 관한 실행은 컨트롤러에게 맡김

	public bool isPaused; //퍼즈메뉴로 게임이 멈췄는지
	public bool isGameEnd; //실패나 골인으로 스테이지가 끝났는지

	private ApiSaveLoad apiSaveLoad;
	private DataGame dataGame;
	private int stage; //현재 스테이지 (빌드 인덱스)
	private int attempts; //시도 횟수
	private GameObject player;
	private Vector3 playerStartPos; //플레이어가 시작하는 위치

	// Use this for initialization
	void Start () {
		apiSaveLoad = new ApiSaveLoad ();
		dataGame = apiSaveLoad.LoadGameData ();

		//게임 데이터가 없으면 새 게임으로 시작.
		if (dataGame == null) {
			dataGame = new DataGame ();
		}

		//타이틀에서 이어하기가 되도록 현재 스테이지를 저장함.
		stage = SceneManager.GetActiveScene ().buildIndex;
		dataGame.currentStage = stage;
		apiSaveLoad.SaveGameData (dataGame);

		attempts = 1;
		isPaused = false;
		isGameEnd = false;

		player = GameObject.FindGameObjectWithTag ("Player");
		playerStartPos = player.transform.position;
	}

	// Update is called once per frame
	void Update () {
		//퍼즈메뉴가 열려 있는 동안에는 게임을 멈춤.
		Time.timeScale = isPaused ? 0 : 1;
	}

	//스테이지를 떠날 때 시간을 되돌려서 타이틀 애니메이션이 움직이도록 함.
	void OnDestroy () {
		Time.timeScale = 1;
	}

	//실패했을 때 한 번만 실패 타이틀을 보여줌.
	public void GameFailed () {
		if (!isGameEnd) {
			isGameEnd = true;
			ctrlUi.ShowFailedTitle ();
		}
	}

	//플레이어를 시작 위치로 돌리고 시도 횟수를 올림.
	public void GameReset () {
		player.transform.position = playerStartPos;
		attempts++;
		isGameEnd = false;
	}

	//골인했을 때 기록을 저장하고 결과 화면을 보여줌.
	public void GameGoal () {
		if (!isGameEnd) {
			isGameEnd = true;

			//가장 적은 시도 횟수가 최고 기록 (0은 기록 없음)
			int best = dataGame.bestRecord[stage];
			if (best == 0 || attempts < best) {
				best = attempts;
				dataGame.bestRecord[stage] = best;
			}
			if (dataGame.clearedStage < stage) {
				dataGame.clearedStage = stage;
			}
			apiSaveLoad.SaveGameData (dataGame);

			ctrlUi.ShowGoalView (attempts, best);
		}
	}

	//결과 화면이 끝나면 다음 스테이지로 넘어감.
	public void GameWon () {
		SceneManager.LoadScene (stage + 1);
	}
}
