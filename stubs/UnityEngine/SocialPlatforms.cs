// Stand-in for Unity's social platform implementation namespace (no engine here): src only names the
// namespace in `using` lines, so it holds one small type; there is deliberately no UserProfile here
// (the project's own global UserProfile is a different class).
namespace UnityEngine.SocialPlatforms.Impl
{
	public class LocalUser
	{
		public string userName { get; set; } = "";
		public string id { get; set; } = "";
		public bool authenticated { get; set; }
	}
}
