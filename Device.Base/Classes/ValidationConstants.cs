namespace Device.Base.Classes
{
    /// <summary>
    /// Formats that setting values of the address types must match.
    /// </summary>
    public static class ValidationConstants
    {
        private const string Octet = @"(\d{1,2}|(0|1)\d{2}|2[0-4]\d|25[0-5])";

        public const string IpAddressFormat = "^" + Octet + @"\." + Octet + @"\." + Octet + @"\." + Octet + "$";
        public const string SubnetMaskFormat = IpAddressFormat;
    }
}
