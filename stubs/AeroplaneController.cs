// Stand-in for the Standard Assets aeroplane controller: the slowSpeed flag only, no flight model.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane {

	public class AeroplaneController : MonoBehaviour {
		public bool slowSpeed;
	}
}
