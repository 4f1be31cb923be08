using System;

namespace Device.Base.Helpers
{
    public static partial class ValueHandler
    {
        /// <summary>
        /// Time values count seconds since midnight 01/01/1900 UTC.
        /// </summary>
        private static readonly DateTime startReferenceDateTime = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
