/*
 * Broadcast choices Target, EventListeners or Both, valued 0 to 2.
 */
using UnityEngine;

namespace ParticlePlayground {
	public enum EVENTBROADCASTC {
		Target = 0,
		EventListeners = 1,
		Both = 2
	}

}
