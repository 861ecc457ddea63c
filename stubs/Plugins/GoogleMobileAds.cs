// Stand-in for the Google Mobile Ads types that the ad client interfaces name: types only.
namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }
}
