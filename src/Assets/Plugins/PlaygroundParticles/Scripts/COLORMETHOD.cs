/*
 * Two color methods: Lifetime as 0 and ParticleArray as 1.
 */
using UnityEngine;

namespace ParticlePlayground {
	public enum COLORMETHOD {
		Lifetime = 0,
		ParticleArray = 1
	}

}
