using UnityEngine;

// The level's scripts only switch this on and off.
public class CarController : MonoBehaviour {
}
