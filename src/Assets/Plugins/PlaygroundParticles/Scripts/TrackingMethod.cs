/*
 * Tracking methods: ManipulatorId as 0 and ParticleId as 1.
 */
using UnityEngine;

namespace ParticlePlayground {
	public enum TrackingMethod {
		ManipulatorId = 0,
		ParticleId = 1
	}

}
