using UnityEngine;

/// <summary>
/// Used both as the saved form and as the source of the defaults; when no setting loads, callers
/// treat both flags as on.
/// </summary>
[System.Serializable]
public class DataSetting {
	//음악과 효과음에 대한 설정 ON / OFF 를 나타내주는 스크립트

	//음악에 대한 ON / Off 에 관한 변수
	public bool isMusic;
	//효과음에 대한 On / Off 에 관한 변수
	public bool isSfx;

	//기본 생성자.
	public DataSetting() {
		isMusic = true;
		isSfx = true;
	}
}
