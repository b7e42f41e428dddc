/*
 * Holds the HUD's aim marker and its health and stamina bars. PlayerBehaviour finds it and updates
 * them every frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Utility
{
	public class CanvasManager : MonoBehaviour {

		public Image aim;
		public Slider HealthBar;
		public Slider StaminaBar;
	}
}
