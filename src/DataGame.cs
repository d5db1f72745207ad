using UnityEngine;

[System.Serializable]
public class DataGame {
	//게임의 데이터 관리를 알 수 있는 스크립트 입니다.

	//게임에서 현재 플래이 중인 스테이지.
	public int currentStage;

	//이전까지 클리어한 스테이지.
	public int clearedStage;

	//스테이지 별 최고기록.
	public int[] bestRecord;

	//생성자 최고 기록 배열을 100개 크기로 만듦.
	public DataGame() {
		// There are 100 slots, so stage indices used for records have to stay between 0 and 99.
		bestRecord = new int[100];
	}
}
