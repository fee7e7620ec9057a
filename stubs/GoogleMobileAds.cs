// Stand-in for two ad-SDK types that the vendored interfaces name: the ad service is not rebuilt
// here, and no script calls it.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
