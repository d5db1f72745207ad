using UnityEngine;
using UnityEngine.SceneManagement;

public class CtrlChooseStage : MonoBehaviour {
	//스테이지 선택 화면에 관련된 컨트롤러입니다.
	public StageNumber[] stages; //스테이지 번호를 가진 오브젝트들

	private ApiSaveLoad apiSaveLoad;
	private DataGame dataGame;

	// Use this for initialization
	void Start () {
		apiSaveLoad = new ApiSaveLoad ();
		dataGame = apiSaveLoad.LoadGameData ();

		//게임 데이터가 없으면 클리어한 스테이지는 0.
		int clearedStage = dataGame != null ? dataGame.clearedStage : 0;

		//클리어한 스테이지의 다음 스테이지까지만 활성화함.
		foreach (StageNumber stage in stages) {
			stage.gameObject.SetActive (stage.stageNumber <= clearedStage + 1);
		}
	}

	//스테이지 버튼이 눌리면 해당 스테이지(빌드 인덱스)로 이동.
	public void StageClicked (StageNumber stage) {
		SceneManager.LoadScene (stage.stageNumber);
	}
}
