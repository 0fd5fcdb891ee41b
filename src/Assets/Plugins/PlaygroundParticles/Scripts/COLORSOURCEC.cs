/*
 * Color sources Source, LifetimeColor and LifetimeColors, valued 0 to 2.
 */
using UnityEngine;

namespace ParticlePlayground {
	public enum COLORSOURCEC {
		Source = 0,
		LifetimeColor = 1,
		LifetimeColors = 2
	}

}
