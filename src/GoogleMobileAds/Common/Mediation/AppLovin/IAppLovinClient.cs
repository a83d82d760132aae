/*
 * Mediation client contract: initialize, then pass the user-consent and age-restriction flags.
 */
namespace GoogleMobileAds.Common.Mediation.AppLovin
{
    public interface IAppLovinClient
    {
        void Initialize();

        void SetHasUserConsent(bool hasUserConsent);

        void SetIsAgeRestrictedUser(bool isAgeRestrictedUser);
    }
}
