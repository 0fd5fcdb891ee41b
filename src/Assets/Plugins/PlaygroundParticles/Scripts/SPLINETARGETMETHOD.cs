/*
 * Spline target methods: SplineTime as 0 and ParticleTime as 1.
 */
using UnityEngine;

namespace ParticlePlayground {
	public enum SPLINETARGETMETHOD {
		SplineTime = 0,
		ParticleTime = 1
	}

}
