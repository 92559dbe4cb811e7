// Stand-in for Unity Standard Assets' cross-platform input: the on-screen joystick's axes.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static CrossPlatformInputManager() { UnityEngine.Engine.resetters += axes.Clear; }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		public static void SetAxis(string name, float value) { axes[name] = value; }
	}
}
