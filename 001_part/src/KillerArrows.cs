using UnityEngine;

public class KillerArrows : ArrowAttack {
	/// <summary>
	/// Sends number arrows at once, each through ArrowAttack's own spawning.
	/// </summary>
	public void FireArrows(int number) {
		for (int i = 0; i < number; i++) {
			SpawnArrow();
		}
	}
}
