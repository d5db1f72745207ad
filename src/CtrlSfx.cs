using UnityEngine;

public class CtrlSfx : MonoBehaviour {
	//효과음에 관련된 컨트롤러입니다.
	public AudioClip[] clips; //이름으로 찾아서 재생할 효과음들

	private ApiSaveLoad apiSaveLoad;
	private AudioSource audioSource;
	private bool isSfx; //효과음 설정이 되었는지

	// Use this for initialization
	void Start () {
		apiSaveLoad = new ApiSaveLoad ();
		DataSetting dataSetting = apiSaveLoad.LoadSetting ();

		//세팅된 값이 없을 때에는 효과음을 켬.
		isSfx = dataSetting == null || dataSetting.isSfx;

		audioSource = GetComponent<AudioSource> ();
	}

	//이름이 같은 효과음을 한 번 재생함. 효과음이 꺼져 있으면 실행X
	public void PlayClip (string clipName) {
		if (!isSfx) {
			return;
		}
		foreach (AudioClip clip in clips) {
			if (clip.name == clipName) {
				audioSource.PlayOneShot (clip);
			}
		}
	}

	//효과음을 켜고 끈 뒤 두 설정을 함께 저장함.
	public void IsSfx (bool isMusic, bool isSfx) {
		this.isSfx = isSfx;

		DataSetting dataSetting = new DataSetting ();
		dataSetting.isMusic = isMusic;
		dataSetting.isSfx = isSfx;
		apiSaveLoad.SaveSetting (dataSetting);
	}
}
