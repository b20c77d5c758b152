namespace GoogleMobileAds.Api
{
    // This class defines a gender.
    public enum Gender
    {
        // Global constant that represents an unknown gender.
        Unknown,
        // Global constant that represents the male gender.
        Male,
        // Global constant that represents the female gender.
        Female,
    }
}
