// Stand-in of Unity's Standard Assets camera rig (UnityStandardAssets.Cameras.FreeLookCam):
// keeps its target. Not the package's code: nothing is filmed.
using UnityEngine;

namespace UnityStandardAssets.Cameras {

	public class FreeLookCam : MonoBehaviour {
		public Transform Target { get; private set; }

		public void SetTarget (Transform newTransform) {
			Target = newTransform;
		}
	}
}
