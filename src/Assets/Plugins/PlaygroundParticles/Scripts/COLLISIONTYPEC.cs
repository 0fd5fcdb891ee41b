/*
 * Two collision types: Physics3D as 0 and Physics2D as 1.
 */
using UnityEngine;


namespace ParticlePlayground{
	public enum COLLISIONTYPEC {
		Physics3D = 0,
		Physics2D = 1
	}

}
