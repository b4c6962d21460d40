// Stand-in for the ad SDK's custom native template ad; nothing calls a member of it.
namespace GoogleMobileAds.Api
{
    public class CustomNativeTemplateAd { }
}
