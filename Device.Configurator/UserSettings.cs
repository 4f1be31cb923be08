/*
 * Declares per-user settings kept by the .NET settings system, which persists them only when Save
 * is called. Each property reads and writes the base indexer under its own name, and that name
 * must match the declared property for the setting to be found. Default is one shared,
 * synchronized instance.
 */
using System.Configuration;

namespace Device.Configurator
{
    /// <summary>
    /// Settings kept per user between runs: the window's place and size, and the folder of the
    /// core library.
    /// </summary>
    internal sealed class UserSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized marks this same instance as synchronized and returns it, so the cast holds
        /// and access through the indexer is locked.
        /// </summary>
        public static UserSettings Default { get; } = (UserSettings)Synchronized(new UserSettings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string LibraryPath
        {
            get { return (string)this[nameof(LibraryPath)]; }
            set { this[nameof(LibraryPath)] = value; }
        }

        /// <summary>
        /// All four window values default to 0, so until they are set they read back as position
        /// 0,0 with zero height and width.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public double WpfWindowPosX
        {
            get { return (double)this[nameof(WpfWindowPosX)]; }
            set { this[nameof(WpfWindowPosX)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double WpfWindowPosY
        {
            get { return (double)this[nameof(WpfWindowPosY)]; }
            set { this[nameof(WpfWindowPosY)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double WpfWindowHeight
        {
            get { return (double)this[nameof(WpfWindowHeight)]; }
            set { this[nameof(WpfWindowHeight)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double WpfWindowWidth
        {
            get { return (double)this[nameof(WpfWindowWidth)]; }
            set { this[nameof(WpfWindowWidth)] = value; }
        }
    }
}
