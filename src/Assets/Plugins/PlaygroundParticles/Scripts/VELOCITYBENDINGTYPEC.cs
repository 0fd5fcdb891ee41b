/*
 * Velocity bending types: SourcePosition as 0 and ParticleDeltaPosition as 1.
 */
using UnityEngine;


namespace ParticlePlayground {
	public enum VELOCITYBENDINGTYPEC {
		SourcePosition = 0,
		ParticleDeltaPosition = 1
	}

}
