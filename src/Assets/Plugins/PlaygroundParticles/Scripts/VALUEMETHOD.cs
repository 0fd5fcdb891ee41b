/*
 * Value methods: Constant as 0 or RandomBetweenTwoValues as 1.
 */
using UnityEngine;

namespace ParticlePlayground {
	public enum VALUEMETHOD {
		Constant = 0,
		RandomBetweenTwoValues = 1
	}

}
