/*
 * Event inheritance choices User, Particle and Source, valued 0 to 2.
 */
using UnityEngine;


namespace ParticlePlayground {
	public enum EVENTINHERITANCEC {
		User = 0,
		Particle = 1,
		Source = 2
	}

}
