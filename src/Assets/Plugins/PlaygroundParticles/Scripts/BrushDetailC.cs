/*
 * Four brush detail levels, from Perfect as 0 to Low as 3.
 */
using UnityEngine;

namespace ParticlePlayground {
	public enum BRUSHDETAILC {
		Perfect = 0,
		High = 1,
		Medium = 2,
		Low = 3
	}

}
