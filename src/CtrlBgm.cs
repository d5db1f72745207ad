using UnityEngine;

public class CtrlBgm : MonoBehaviour {
	//배경음악에 관련된 컨트롤러입니다.
	private const float fadeSpeed = 0.01f; //한 프레임에 바뀌는 볼륨 값. 일시정지 중에도 같게 움직임.

	public bool musicIntro; //음악이 서서히 커지는 중인지 (false 면 서서히 작아짐)
	public float currentVolume; //현재 볼륨

	private ApiSaveLoad apiSaveLoad;
	private AudioSource audioSource;
	private bool isMusic; //음악 설정이 되었는지

	// Use this for initialization
	void Start () {
		apiSaveLoad = new ApiSaveLoad ();
		DataSetting dataSetting = apiSaveLoad.LoadSetting ();

		//세팅된 값이 없을 때에는 음악을 켬.
		isMusic = dataSetting == null || dataSetting.isMusic;

		audioSource = GetComponent<AudioSource> ();
		currentVolume = 0;
		audioSource.volume = currentVolume;
		musicIntro = true;
		audioSource.Play ();
	}

	// Update is called once per frame
	void Update () {
		//음악이 켜져 있고 인트로 중이면 1까지, 아니면 0까지 볼륨을 맞춤.
		currentVolume = Mathf.MoveTowards (currentVolume, musicIntro && isMusic ? 1f : 0f, fadeSpeed);
		audioSource.volume = currentVolume;
	}

	//음악을 켜고 끈 뒤 두 설정을 함께 저장함.
	public void IsMusic (bool isMusic, bool isSfx) {
		this.isMusic = isMusic;

		DataSetting dataSetting = new DataSetting ();
		dataSetting.isMusic = isMusic;
		dataSetting.isSfx = isSfx;
		apiSaveLoad.SaveSetting (dataSetting);
	}
}
