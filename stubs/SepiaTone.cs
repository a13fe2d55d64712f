// Stand-in for the engine's Standard Assets camera effect SepiaTone, a renderer effect: only
// enabled is used, and nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class SepiaTone : MonoBehaviour { }
}
