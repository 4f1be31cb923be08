/*
 * Encodes a serial line setup as one small integer: a baud-rate base that steps by 4, plus an
 * offset of 0 to 3 for the stop-bit and parity combination. CalculatorA and CalculatorB differ
 * only in their baud-rate tables, and both return defaultSetting for null settings or if reading
 * the settings throws.
 */
using System.IO.Ports;
using Device.Base.Classes;

namespace Device.Base.Helpers
{
    /// <summary>
    /// Calculates a modbus setting based on rs485Baudrate, stopBits and Parity
    /// </summary>
    public static class Rs485SettingCalculator
    {
        /// <summary>
        /// Table A maps 4800 to 0, 9600 to 4, 19200 to 8 and 38400 to 12, and an unlisted rate
        /// keeps base 0. Example: 19200 baud with one stop bit and even parity gives 8 + 2 = 10.
        /// </summary>
        public static int CalculatorA(CommunicationSettings settings, int defaultSetting)
        {
            try
            {
                if (settings == null)
                    return defaultSetting;

                int calculatedSetting = 0;
                switch (settings.Baudrate)
                {
                    case 4800:
                        calculatedSetting = 0;
                        break;
                    case 9600:
                        calculatedSetting = 4;
                        break;
                    case 19200:
                        calculatedSetting = 8;
                        break;
                    case 38400:
                        calculatedSetting = 12;
                        break;
                }
                // One stop bit with no parity adds 0, two stop bits with no parity add 1, one with
                // even parity adds 2 and one with odd adds 3. Any other combination adds nothing,
                // so results stay between 0 and 15.
                if (settings.StopBits == StopBits.Two && settings.Parity == Parity.None)
                    calculatedSetting++;
                if (settings.StopBits == StopBits.One && settings.Parity == Parity.Even)
                    calculatedSetting += 2;
                if (settings.StopBits == StopBits.One && settings.Parity == Parity.Odd)
                    calculatedSetting += 3;
                
                return calculatedSetting;
            }
            catch
            {
                return defaultSetting;
            }
           
        }

        /// <summary>
        /// Table B sits one rate lower, mapping 2400 through 19200 to 0 through 12. Example: 19200
        /// baud with one stop bit and odd parity gives 12 + 3 = 15, while 38400 is unlisted and
        /// falls to base 0.
        /// </summary>
        public static int CalculatorB(CommunicationSettings settings, int defaultSetting)
        {
            int calculatedSetting;
            try
            {
                if (settings == null) return defaultSetting;

                calculatedSetting = 0;
                switch (settings.Baudrate)
                {
                    case 2400:
                        calculatedSetting = 0;
                        break;
                    case 4800:
                        calculatedSetting = 4;
                        break;
                    case 9600:
                        calculatedSetting = 8;
                        break;
                    case 19200:
                        calculatedSetting = 12;
                        break;
                    default:
                        break;
                }
                if (settings.StopBits == StopBits.Two && settings.Parity == Parity.None)
                    calculatedSetting++;
                if (settings.StopBits == StopBits.One && settings.Parity == Parity.Even)
                    calculatedSetting += 2;
                if (settings.StopBits == StopBits.One && settings.Parity == Parity.Odd)
                    calculatedSetting += 3;

                return calculatedSetting;
            }
            catch
            {
                return defaultSetting;
            }

        }
    }
}
