namespace Device.Configurator
{
    /// <summary>
    /// The program's own texts and file settings (Resources.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Device.Configurator.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string AppName
        {
            get
            {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }

        internal static string DirectoryName
        {
            get
            {
                return ResourceManager.GetString("DirectoryName", resourceCulture);
            }
        }

        internal static string FileLoadError
        {
            get
            {
                return ResourceManager.GetString("FileLoadError", resourceCulture);
            }
        }

        internal static string FileNameSeparator
        {
            get
            {
                return ResourceManager.GetString("FileNameSeparator", resourceCulture);
            }
        }

        internal static string KeyPrefix
        {
            get
            {
                return ResourceManager.GetString("KeyPrefix", resourceCulture);
            }
        }

        internal static string KeySuffix
        {
            get
            {
                return ResourceManager.GetString("KeySuffix", resourceCulture);
            }
        }

        internal static string NormDeviceExt
        {
            get
            {
                return ResourceManager.GetString("NormDeviceExt", resourceCulture);
            }
        }

        internal static string NormDeviceExtFile
        {
            get
            {
                return ResourceManager.GetString("NormDeviceExtFile", resourceCulture);
            }
        }

        internal static string NormDeviceFilter
        {
            get
            {
                return ResourceManager.GetString("NormDeviceFilter", resourceCulture);
            }
        }

        internal static string OpenDeviceTitle
        {
            get
            {
                return ResourceManager.GetString("OpenDeviceTitle", resourceCulture);
            }
        }

        internal static string Salt
        {
            get
            {
                return ResourceManager.GetString("Salt", resourceCulture);
            }
        }

        internal static string SaveDeviceTitle
        {
            get
            {
                return ResourceManager.GetString("SaveDeviceTitle", resourceCulture);
            }
        }

        internal static string ToolTip
        {
            get
            {
                return ResourceManager.GetString("ToolTip", resourceCulture);
            }
        }
    }
}
