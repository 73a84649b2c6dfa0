// Stand-in for the car controller asset (RCCCarControllerV2), which no registry serves: there are no
// car physics, so speed is set from outside, and S_Stop and S_Start only record whether the car is
// stopped.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float speed;
	public bool stopped { get; private set; }

	public void S_Stop()
	{
		stopped = true;
	}

	public void S_Start()
	{
		stopped = false;
	}
}
