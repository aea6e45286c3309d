// Stand-in for the TUNE SDK (TuneSDK): the Tune attribution calls. Nothing is measured or sent.
namespace TuneSDK
{
	public static class Tune
	{
		public static void Init(string advertiserId, string conversionKey)
		{
		}

		public static void SetPackageName(string packageName)
		{
		}

		public static void SetUserId(string userId)
		{
		}

		public static void MeasureSession()
		{
		}
	}
}
