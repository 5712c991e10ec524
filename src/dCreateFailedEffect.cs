/*
 * On showing, bursts ten particles and plays the failure sound.
 */
using UnityEngine;

public class dCreateFailedEffect : MonoBehaviour
{
	[SerializeField]
	private ParticleSystem bad;

	private void OnEnable ()
	{
		bad.Emit(10);
		GameManager.Instance.BadSE();
	}
}
