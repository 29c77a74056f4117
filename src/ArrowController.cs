using UnityEngine;

/// <summary>
/// The guide arrow with a list of targets; ChangeTarget points it at the next one.
/// </summary>
public class ArrowController : ArrowController1 {

	public GameObject[] Targets;
	private int current;

	public void ChangeTarget () {
		current = (current + 1) % Targets.Length;
		LookatTarget = Targets[current];
	}
}
