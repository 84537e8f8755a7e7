/*
 * Once, at Start, multiplies the start size and start speed of every ParticleSystem on this object
 * and its children by particleScale.
 */
using UnityEngine;

/// <summary>
/// 按particleScale缩放物体及子物体上的粒子(大小, 速度)
/// </summary>
public class ParticleScaler : MonoBehaviour
{
	public float particleScale = 1.0f;

	void Start ()
	{
		foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem> ()) {
			particle.startSize *= particleScale;
			particle.startSpeed *= particleScale;
		}
	}
}
