using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class CtrlTitle : MonoBehaviour {
	//타이틀에 관련된 컨트롤러입니다.
	private const float titleSpeed = 100f; //애니메이션 속도를 맞추기 위한 타이틀 스피드 값입니다.

	//타이틀에서 사용되는 오브젝트 입니다.
	public Text title;
	public Text titleA;
	public Image imgBtMusic;
	public Image imgBtSound;
	public RawImage imgLine;

	public CtrlBgm bgmController; //비지엠에 관련된 실행은 컨트롤에게 맡김
	public CtrlSfx sfxController; //효과음에 관한 실행 역시 컨트롤에게 맡김

	public Text btStartText;
	public Button btSelectStage;

	//타이틀에 시작 화면에 필요한 오브젝트들입니다.
	//세이브로드, 세팅, 게임몯드에 관련된 변수들 입니다.
	private ApiSaveLoad apiSaveLoad;
	private DataSetting dataSetting;
	private DataGame dataGame;
	private BannerView bannerView; //타이틀에서 띄운 배너 광고


	private int uiStage; //UI(타이틀,버튼,애니메이션)에 관한 애니메이션 관리 변수
	private int currentStage; //현재 스테이지에 관한 변수
	private bool btClickable; //버튼이 클릭되었는지
	private bool isSfx; //sfx 사운드 설정이 되었는지
	private bool isMusic; //음악 설정이 되었는지
	private float titleAlpha; //알파값을 조정하기 위한 변수
	private float lineScaleX; //선의 크기조절을 위한 변수
	private Vector3 titlePos; //에니메이션 조절하기 위한 리스트값

	// Use this for initialization
	void Start () {
		//APK => 데이터 값 로드해서 한 번만 사용함.
		apiSaveLoad = new ApiSaveLoad ();
		dataSetting = new DataSetting ();
		dataGame = new DataGame ();

		dataSetting = apiSaveLoad.LoadSetting ();
		dataGame = apiSaveLoad.LoadGameData ();

		if (dataSetting != null) {
			//세팅된 값에 음악과 효과음을 전부 가져옴.
			isMusic = dataSetting.isMusic;
			isSfx = dataSetting.isSfx;
		} else {
			//세팅된 값이 없을때에는 사운드 전부를 true로 변경.
			isMusic = true;
			isSfx = true;
		}

		if (dataGame != null) {
			//게임에 대한 데이터가 있을 때에는 게임을 이어서 할 수 있도록 구현.
			//현재 스테이지를 이전의 플레이했던 스테이지로 지정함.
			currentStage = dataGame.currentStage;
			btStartText.text = "Continue";
		} else {
			//게임이 아직 시작하지 않은 상태이므로
			//시작된 스테이지를 1로 초기화하여 선택할 수 없도록 함
			currentStage = 1;
			btSelectStage.interactable = false;
		}

		//디폴트값 설정 해주기.

		//음악과 효과음이 꺼져 있다면 버튼 색을 어둡게 변경.
		if (!isMusic) {
			imgBtMusic.color = new Color (45f / 255f, 45f / 255f, 45f / 255f, imgBtMusic.color.a);
		}
		if (!isSfx) {
			imgBtSound.color = new Color (45f / 255f, 45f / 255f, 45f / 255f, imgBtSound.color.a);
		}

		uiStage = 0;
		lineScaleX = 0;
		titlePos = new Vector3 (0, 220, 0);

		btClickable = true; //클릭가능한 상태로 하여 버튼을 실행가능 하도록 함.

		RequestBanner ();
	}
	
	// Update is called once per frame
	void Update () {
		// Stage 0 slides the title down to y=220; alpha is (320 - y) / 100, so it reads 0 at y=320
		// and 1 at y=220, and it is above 1 before that.
		if (uiStage == 0) {
			//UiStage의 값에 따라서 타이틀 스테이지의 애니메이션을 실행시켜 줄겨임.
			titleAlpha = (320 - title.transform.localPosition.y) / titleSpeed;
			title.transform.localPosition = Vector3.MoveTowards (title.transform.localPosition, titlePos, titleSpeed * Time.deltaTime);
			title.color = new Color (title.color.r, title.color.g, title.color.b, titleAlpha);

			//타이틀 스테이지에서 타이틀이 이동한 위치가 지정한 자리에 도달하였을 때
			//다음 에니메이션이 실행되도록 변경시켜줌.
			if (title.transform.localPosition.y == titlePos.y) {
				uiStage = 1;
				titleAlpha = 0;
			}
		}
		//타이틀이 이동한 후에 선이 그어지듯이 나타나는 애니메이션
		else if (uiStage == 1) {
			// The step is per frame, not per second, so the line takes 50 frames to reach full
			// width and the duration depends on the frame rate.
			lineScaleX += 0.02f;

			titleA.color = new Color (titleA.color.r, titleA.color.g, titleA.color.b, titleAlpha);
			imgLine.transform.localScale = new Vector3 (lineScaleX, 1, 1);
			// The alpha lags one frame behind the scale, because the colour is set before the
			// alpha is updated.
			titleAlpha = lineScaleX;

			if (lineScaleX >= 1) {
				// -1 is an idle state that no branch handles; only StartClicked or StageClicked
				// move the title screen out of it.
				uiStage = -1; //다음 화면으로 넘어가기 전까지는 behind 애니메이션 값을 -1로 주어 아무것도 실행하지 못하도록 만듦.
			}
		} 
		//스테이지로 넘어가는 버튼을 클릭했을때 타이틀이 점점 흐릿해 지면서
		//선과 박스가 가운데로 흡수 되는 것처럼 옅어지는 애니메이션 실행.
		//그 이후 스테이지 화면으로 이동함.
		else if (uiStage == 2) {
			// Stages 2 and 3 shrink the line back to zero and only then wait for the music volume
			// to reach zero before the scene changes.
			if (lineScaleX > 0) {
				lineScaleX -= 0.02f;
				titleA.color = new Color (titleA.color.r, titleA.color.g, titleA.color.b, titleAlpha);
				imgLine.transform.localScale = new Vector3 (lineScaleX, 1, 1);

				titleAlpha = lineScaleX;

				if (lineScaleX < 0)
					imgLine.transform.localScale = new Vector3 (0, 1, 1);
			
			//이후 씬을 전환하는 부분으로 바꿔서 씬을 바꿔줌
			} else if (lineScaleX <= 0 && bgmController.currentVolume <= 0) {
				uiStage = -1;
				// currentStage is used as a build index, so a saved stage number must match the
				// scene order in the build settings.
				SceneManager.LoadScene (currentStage);
			}
		}
		//스테이지 선택
		else if (uiStage == 3) {
			if (lineScaleX > 0) {
				lineScaleX -= 0.02f;
				titleA.color = new Color (titleA.color.r, titleA.color.g, titleA.color.b, titleAlpha);
				imgLine.transform.localScale = new Vector3 (lineScaleX, 1, 1);

				titleAlpha = lineScaleX;

				if (lineScaleX < 0)
					imgLine.transform.localScale = new Vector3 (0, 1, 1);

			//이후 씬을 전환하는 부분으로 바꿔서 씬을 바꿔줌
			} else if (lineScaleX <= 0 && bgmController.currentVolume <= 0) {
				uiStage = -1;
				SceneManager.LoadScene ("ChooseStageScene");
			}
		}

	}

	//배너 광고를 띄우는 부분입니다. 광고는 구글의 배너를 사용합니다.
	private void RequestBanner() {
		string adUnitId = "YOUR_AD_UNIT_ID";
		// The banner is created on every Start and kept until OnDestroy takes it down.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

	//타이틀 씬을 떠날 때 배너 광고를 내림.
	void OnDestroy () {
		bannerView.Destroy ();
	}

	//버튼이 눌렸을 때 해당 버튼에 대한 실행이 가능한지에 대한 구분이 필요함.
	//여러번 실행할 경우 동작에 문제 생길 수 있으므로 체크해줌.
	public void StartClicked() {
		// btClickable is never set back to true in this class, so only the first Start or Stage
		// click has any effect.
		if (btClickable) {
			uiStage = 2;
			bgmController.musicIntro = false;
			btClickable = false;

			sfxController.PlayClip ("jump");

		}
	}

	public void StageClicked() {
		if (btClickable) {
			uiStage = 3;
			bgmController.musicIntro = false;
			btClickable = false;

			sfxController.PlayClip ("jump");

		}
	}

	//효과음에 대한 설정을 변경할 수 있도록 해주는 부분입니다.
	//실행 버튼인 경우 버튼이 눌렸을 때 이미지를 변경해 주도록 합니다.
	//지정한 값의 반대로 지정되도록 해줍니다.
	public void SoundClicked() {
		isSfx = !isSfx;
		// Both flags are passed together so the sound controller gets the current state of music
		// and effects.
		sfxController.IsSfx (isMusic, isSfx);

		if (isSfx) {
			// Only RGB is changed for the on and off tint; the existing alpha is kept.
			imgBtSound.color = new Color (255f / 255f, 255f / 255f, 255f / 255f, imgBtSound.color.a);
		} else {
			imgBtSound.color = new Color (45f / 255f, 45f / 255f, 45f / 255f, imgBtSound.color.a);
		}
	}

	//소리에 대해서 설정을 변경할 수 있도록 해주는 부분입니다.
	//실행 버튼인 경우 버튼이 눌렸을 때 이미지를 변경해 주도록 합니다.
	//지정한 값의 반대로 지정되도록 해줍니다.
	public void MusicClicked() {
		isMusic = !isMusic;
		bgmController.IsMusic (isMusic, isSfx);

		if (isMusic) {
			imgBtMusic.color = new Color (255f / 255f, 255f / 255f, 255f / 255f, imgBtMusic.color.a);
		} else {
			imgBtMusic.color = new Color (45f / 255f, 45f / 255f, 45f / 255f, imgBtMusic.color.a);
		}
	}
}
