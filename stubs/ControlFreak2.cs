// Stand-in for the ControlFreak2 touch controls: reads the engine stand-in's Input, which the host sets.
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static float GetAxis(string axisName) => Input.GetAxis(axisName);
		public static bool GetKey(KeyCode key) => Input.GetKey(key);
	}
}
