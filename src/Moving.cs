using UnityEngine;

public class Moving : MonoBehaviour {
	//특정 일정 간격 사이를 플랫폼을 이동시키는 스크립트 입니다.
	//방향, 스피드에 대한 설정과 시작 지점과 끝 지점에 대한 설정을 해줍니다.
	[SerializeField]
	private Transform platform, platformTop, startPlatform, endPlatform;

	[SerializeField]
	private float speed;
	[SerializeField]
	private Vector3 gizmosScale; //기즈모스에 시작지점과 끝지점을 표시해줄 수 있도록 해줌.
	private Vector3 direction; // 방향지정.
	private Transform destination; //도착지 지정
	private Vector3 topOriginPos;

	private void OnDrawGizmos() {
		//이동할 시작플랫폼과 끝 플랫폼에 대한 박스와 색상을 지정해줌.
		Gizmos.color = Color.green;
		Gizmos.DrawWireCube (startPlatform.position, gizmosScale);
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube (endPlatform.position, gizmosScale);
	} 

	// Use this for initialization
	void Start () {
		//시작지점을 출발지로 지정
		topOriginPos = platformTop.localPosition;
		SetDestination (startPlatform);

	}
	
	// 이동할 방향과 위치를 지정해줌.
	void FixedUpdate () {
		//플랫폼이 포지션을 변경하도록 지정.
		platform.GetComponent<Rigidbody2D> ().MovePosition(platform.position + direction * speed * Time.fixedDeltaTime);
		platformTop.GetComponent<Rigidbody2D> ().MovePosition(platformTop.position + direction * speed * Time.fixedDeltaTime);

		//플랫폼이 포지션을 변경하도록 조건 만들어줌.
		if (Vector3.Distance (platform.position, destination.position) < speed * Time.fixedDeltaTime) {
			// The direction is worked out before the snap below, from the platform's position
			// before it is snapped.
			SetDestination (destination == startPlatform ? endPlatform : startPlatform);

			// The new destination is startPlatform, which means the platform has just reached
			// endPlatform, so it is snapped to that point. The snap is a MovePosition too, so it
			// replaces the step above instead of being undone by it.
			if (destination == startPlatform) {
				platform.GetComponent<Rigidbody2D> ().MovePosition (endPlatform.position);
				// The top part is placed by adding its starting local offset to the point's
				// world position; z becomes 0.
				platformTop.GetComponent<Rigidbody2D> ().MovePosition (new Vector3 (topOriginPos.x + endPlatform.position.x, topOriginPos.y + endPlatform.position.y));
			} else {
				platform.GetComponent<Rigidbody2D> ().MovePosition (startPlatform.position);
				platformTop.GetComponent<Rigidbody2D> ().MovePosition (new Vector3 (topOriginPos.x + startPlatform.position.x, topOriginPos.y + startPlatform.position.y));
			}
				
		}
	}

	//도착지가 지정되면 방향을 변경하도록 지정.
	private void SetDestination(Transform dest) {
		destination = dest;
		// If the platform is already on the destination, the direction is zero and the platform
		// stays still.
		direction = (destination.position - platform.position).normalized;
	}
}
