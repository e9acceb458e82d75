// Stand-in for the Facebook SDK's sign-in (Facebook.Unity): nobody is logged in until the host side
// (EngineLoop.LogIn) logs in.
namespace Facebook.Unity
{
	public static class FB
	{
		public static bool IsLoggedIn { get; internal set; }
	}
}
