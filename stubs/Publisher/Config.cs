// Stand-in for the publisher SDK's build parameters (no config file here): a release build for
// Android, free, without a banner slot. build_type is never "screenshot".
namespace AMConfigsParser
{
	public static class AMBuildParamsInside
	{
		public static string build_type { get { return "release"; } }
		public static string platform { get; set; } = "android";
		public static string payment { get; set; } = "free";
		public static bool hasBanner { get; set; }
	}
}
