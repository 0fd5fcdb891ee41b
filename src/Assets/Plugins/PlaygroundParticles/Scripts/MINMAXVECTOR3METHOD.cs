/*
 * Rectangular or spherical methods, each with a Linear variant, valued 0 to 3.
 */
using UnityEngine;

namespace ParticlePlayground {
	public enum MINMAXVECTOR3METHOD {
		Rectangular = 0,
		RectangularLinear = 1,
		Spherical = 2,
		SphericalLinear = 3
	}

}
