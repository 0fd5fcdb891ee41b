/*
 * Three threading enums in which shared names carry different numbers; OnePerSystem is 1, 1 and 2
 * respectively.
 */
using UnityEngine;

namespace ParticlePlayground {
	public enum ThreadMethod {
		NoThreads = 0,
		OnePerSystem = 1,
		OneForAll = 2,
		Automatic = 3
	}

	public enum ThreadMethodComponent {
		InsideParticleCalculation = 0,
		OnePerSystem = 1,
		OneForAll = 2
	}

	public enum ThreadMethodLocal {
		Inherit = 0,
		NoThreads = 1,
		OnePerSystem = 2,
		OneForAll = 3
	}

}
