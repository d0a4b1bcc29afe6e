// Stand-in for the Control Freak 2 input asset: CF2Input hands on to the stand-in engine's Input.
namespace ControlFreak2
{
	public static class CF2Input
	{
		public static bool GetButtonDown(string buttonName)
		{
			return UnityEngine.Input.GetButtonDown(buttonName);
		}

		public static bool GetKeyDown(string keyName)
		{
			return UnityEngine.Input.GetKeyDown(keyName);
		}
	}
}
