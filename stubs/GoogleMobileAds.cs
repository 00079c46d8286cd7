// Stand-in for the Google Mobile Ads plug-in, which the scripts only import
// (`using GoogleMobileAds;` and `using GoogleMobileAds.Api;`). Across an assembly boundary a
// namespace with no types does not exist, so this one internal placeholder type makes both
// GoogleMobileAds.Api and its parent GoogleMobileAds resolve, without adding anything usable.
namespace GoogleMobileAds.Api {
	internal static class Placeholder {
	}
}
