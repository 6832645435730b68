// Stand-in for Simple Waypoint System: a path is a component, and a mover keeps the path it was given
// and whether it moves; no waypoints are followed.
using UnityEngine;

namespace SWS {

	public class PathManager : MonoBehaviour {}

	public class splineMove : MonoBehaviour {
		public PathManager pathContainer;
		public bool moving;

		public void SetPath(PathManager path) {
			pathContainer = path;
			moving = true;
		}

		// src/ pauses only with 0 seconds, that is until resumed, and never resumes.
		public void Pause(float seconds) { moving = false; }
	}
}
