// Stand-in for the vehicle camera of the car-physics package (RCC_Camera): it keeps behind and
// above playerCar, the Transform it follows.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {

	public Transform playerCar;

	void LateUpdate () {
		if (playerCar != null)
			transform.position = playerCar.position - playerCar.forward * 8 + Vector3.up * 3;
	}
}
