/*
 * Callback type taking a PlaygroundEventParticle, for particle event handlers.
 */
using UnityEngine;

namespace ParticlePlayground {
	public delegate void OnPlaygroundParticle (PlaygroundEventParticle particle);

}
