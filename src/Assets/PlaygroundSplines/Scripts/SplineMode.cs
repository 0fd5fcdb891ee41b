/*
 * Two spline modes, Vector3 and Transform, in PlaygroundSplines.
 */
namespace PlaygroundSplines {

	public enum SplineMode {
		Vector3,
		Transform
	}

}
