/*
 * Switches the current thread's language to one of a fixed set of neutral cultures while keeping
 * the number and date formats that were in effect before. It also points the DeviceStrings
 * resources at the new UI culture. Only the calling thread is affected.
 */
using Device.Resources.Resources;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace Device.Base.Helpers
{
    public static class CultureChangeHelper
    {
        public static void ChangeCulture(string culture)
        {
            // changed stays true only for the listed codes. "auto" and unknown codes leave every
            // culture setting, including DeviceStrings.Culture, as it was.
            bool changed = true;
            var oldCulture = Thread.CurrentThread.CurrentCulture;
            switch (culture)
            {
                case "auto":
                    changed = false;
                    break;
                case "cs":
                    // The chained assignment gives CurrentCulture and CurrentUICulture the same
                    // CultureInfo instance, so each pair of format assignments below hits one
                    // object twice.
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("cs");
                    break;
                case "de":
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");
                    break;
                case "en":
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                    break;
                case "fr":
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr");
                    break;
                case "it":
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("it");
                    break;
                case "nl":
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("nl");
                    break;
                case "pl":
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl");
                    break;
                case "sk":
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("sk");
                    break;
                default:
                    // Writing to the Windows event log throws if the source is not registered or
                    // rights are lacking; then the warning is dropped and the default stays.
                    try
                    {
                        EventLog.WriteEntry("Culture to switch unknown.", "Language selected could not be identified as a culture. Use default.", EventLogEntryType.Warning, 100);
                    }
                    catch (Exception)
                    {
                    }
                    changed = false;
                    break;
            }
            if (changed)
            {
                // Clone gives a separate, writable copy of the previous formats; without this step
                // the new culture would format numbers and dates its own way. For example, moving
                // from en-US to de keeps 1.5 rather than 1,5 while resource texts switch to
                // German.
                var numberFormatInfo = (NumberFormatInfo)oldCulture.NumberFormat.Clone();
                Thread.CurrentThread.CurrentUICulture.NumberFormat = numberFormatInfo;
                Thread.CurrentThread.CurrentCulture.NumberFormat = numberFormatInfo;

                var dateTimeFormatInfo = (DateTimeFormatInfo)oldCulture.DateTimeFormat.Clone();
                Thread.CurrentThread.CurrentUICulture.DateTimeFormat = dateTimeFormatInfo;
                Thread.CurrentThread.CurrentCulture.DateTimeFormat = dateTimeFormatInfo;

                // Resource lookups on DeviceStrings use this culture from now on; strings fetched
                // before the call keep their old language.
                DeviceStrings.Culture = Thread.CurrentThread.CurrentUICulture;
            }
        }
    }
}
