using UnityEngine;

// On the main camera: receives the level's camera messages and turns the camera to face their targets.
public class CameraTarget : MonoBehaviour {
	public Transform parkingView;	// SetTar
	public Transform shelfView;	// SetTar2
	public Transform carView;	// ChangeTarget00
	public Transform shelf2View;	// targetrank2
	public Transform shelf3View;	// targetrank3
	public Transform cashCounterView;	// ccounter
	public Transform crashView;	// hit
	public Transform target;

	void SetTar () {
		target = parkingView;
	}

	void SetTar2 () {
		target = shelfView;
	}

	void ChangeTarget00 () {
		target = carView;
	}

	void targetrank2 () {
		target = shelf2View;
	}

	void targetrank3 () {
		target = shelf3View;
	}

	void ccounter () {
		target = cashCounterView;
	}

	void hit () {
		target = crashView;
	}

	void Update () {
		transform.LookAt(target);
	}
}
