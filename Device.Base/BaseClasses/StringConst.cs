/*
 * Region and view names for the shell, kept as constants so code can share one spelling instead of
 * repeating string literals.
 */
namespace Device.Base.BaseClasses
{
    public static class StringConst
    {
        public const string MAINREGION = "MainRegion";
        public const string LEFTREGION = "LeftRegion";
        public const string SHELLVIEW = "shellView";
        public const string SHELLHOMEVIEW = "HomeView";
        public const string SHELLHOMEMENU = "HomeMenu";
        public const string SHELLWIZARDVW = "WizardView";
    }
}
