namespace Device.Configurator
{
    /// <summary>
    /// Locations of the program's own resources.
    /// </summary>
    internal static class KeyStore
    {
        public const string SmcLogo = "pack://application:,,,/Device.Configurator;component/Resources/logo.png";
    }
}
