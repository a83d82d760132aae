/*
 * Passes a single GDPR consent flag into a mediation network's metadata.
 */
namespace GoogleMobileAds.Common.Mediation.UnityAds
{
    public interface IUnityAdsClient
    {
        void SetGDPRConsentMetaData(bool consent);
    }
}
