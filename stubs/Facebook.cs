// Stand-in for the Facebook SDK (Facebook.Unity): no network. Init initialises at once and calls
// back; ActivateApp counts the activations for the host to read.
namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public static class FB
	{
		public static int activations;

		public static bool IsInitialized { get; private set; }

		public static void Init(InitDelegate onInitComplete)
		{
			IsInitialized = true;
			onInitComplete?.Invoke();
		}

		public static void ActivateApp()
		{
			activations++;
		}
	}
}
