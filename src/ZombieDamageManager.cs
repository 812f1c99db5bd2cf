using UnityEngine;

/// <summary>
/// hp stays positive while the zombie is alive.
/// </summary>
public class ZombieDamageManager : MonoBehaviour {

	public int hp = 100;
}
