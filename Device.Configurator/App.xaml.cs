/*
 * Sets up the application before the first window exists. The static constructor runs once: it
 * loads the core library when its file is present, creates the shared data folder, and sets the UI
 * language to the current culture. OnStartup then sets the JSON defaults, registers app-wide
 * TextBox handlers and runs the bootstrapper, in that order. Every TextBox gets select-all on
 * focus and a MaxLength taken from the StringLength attribute of its bound property. A nested
 * binder limits the type names JSON may resolve to the device library's own classes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Device.Base.Extensions;
using Device.Resources;
using Microsoft.Practices.Prism.Mvvm;
using Unity;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Device.Base.Classes;
using Device.Resources.Classes;

namespace Device.Configurator
{
    /// <summary>
    /// Interaktionslogik für "App.xaml"
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Runs once, before the first App instance is created, so the library load, the data
        /// folder and the language override all come before any window. The language metadata of a
        /// type can be overridden only once, so this is the one place for it.
        /// </summary>
        static App()
        {
            // Load the core library when it exists in the configured library directory.
            if (!string.IsNullOrEmpty(UserSettings.Default.LibraryPath))
            {
                // The core library is loaded only when the setting is non-empty and the directory
                // holds the named file; otherwise startup goes on without it.
                if (UserSettings.Default.LibraryPath.ContainsFile("MO10UCF1.dll"))
                    Lib.lib.LoadCoreDLL(UserSettings.Default.LibraryPath);
            }


            // Use CommonApplicationData instead of LocalApplicationData, because we already have two 
            // folders in localappdata, we do not want a third one. --> We don't want to create a mess
            // for our costumers. :-) --> The user would ask himself X: Why is there a CB-Configurator
            // Folder C:/User/[UserName]/Appdata/Local/[CB-Configurator]?
            string targetDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PrineRia\";

            // The folder is created only when it is missing, so later code can write into it
            // without checking first.
            if (!Directory.Exists(targetDir))
            {
                // C:/ProgramData/PrineRia/
                Directory.CreateDirectory(targetDir);
            }
            // the following code is needed to control the language of datepicker controls
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }
        /// <summary>
        /// Override the <see cref="OnStartup"/> method.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStartup(StartupEventArgs e)
        {
            // These settings apply to every JsonConvert call made without explicit settings. Auto
            // writes a type name only where the runtime type differs from the declared type. The
            // binder limits which of those names load, missing members are skipped, and reference
            // loops are dropped instead of throwing.
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                SerializationBinder = new DeviceTypesBinder(),
                Formatting = Formatting.Indented,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };

            // Class handlers reach every TextBox in the application, including ones created later,
            // so no view needs its own focus or length handling.
            EventManager.RegisterClassHandler(typeof(TextBox), UIElement.GotFocusEvent, new RoutedEventHandler(TextBox_GotFocus));
            // The true argument makes the handler run even when SizeChanged was already marked
            // handled. The event fires on every resize, so MaxLength is recomputed each time.
            EventManager.RegisterClassHandler(typeof(TextBox), FrameworkElement.SizeChangedEvent, new RoutedEventHandler(TextBox_Loaded), true);

            base.OnStartup(e);

            // Initialize our prototype bootstrapper and run
            QuickStartBootstrapper bootstrapper = new QuickStartBootstrapper();
            // Run comes after the JSON defaults and class handlers are in place, so the first
            // views the bootstrapper creates already use them.
            bootstrapper.Run();
        }
        /// <summary>
        /// Copies the StringLength limit of the bound source property onto the text box. Example:
        /// Text bound to Name, whose property carries [StringLength(20)], gives MaxLength 20.
        /// Without the attribute, or for a read-only box, MaxLength is left as it was.
        /// </summary>
        private void TextBox_Loaded(Object sender, RoutedEventArgs e) 
        {
            var tb = sender as TextBox;
            if (tb != null && !tb.IsReadOnly)
            {
                var context = tb.DataContext;                
                var expression = tb.GetBindingExpression(TextBox.TextProperty);
                // A binding with no path, such as {Binding}, names no property to measure.
                if(context != null && expression != null && expression.ParentBinding.Path != null)
                {
                    System.Reflection.PropertyInfo prop;

                    if (expression.ParentBinding.Path.Path.Contains('.'))
                    {
                                                
                        // For a dotted path such as Settings.Name, only the first two segments are
                        // used: Settings is looked up on the DataContext's runtime type and Name
                        // on that property's declared type.
                        var paths = expression.ParentBinding.Path.Path.Split('.');

                        var parent = context.GetType().GetProperty(paths[0]);
                        prop = parent != null ? parent.PropertyType.GetProperty(paths[1]) : null;
                    }
                    else
                    {
                        // When the DataContext type has no public property of that name, prop is
                        // null and the text box is left unchanged.
                        prop = context.GetType().GetProperty(expression.ParentBinding.Path.Path);
                    }
                    

                    if(prop != null)
                    {
                        StringLengthAttribute length = prop.GetCustomAttributes(typeof(StringLengthAttribute), true).FirstOrDefault() as StringLengthAttribute;

                        if (length != null)
                        {
                            tb.MaxLength = length.MaximumLength;
                        }    
                    }                    

                }
            }
        }
        /// <summary>
        /// Selecting all text on focus lets a typed value replace the old one instead of being
        /// inserted into it.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var t = sender as TextBox;
            if (t != null)
            {
                t.SelectAll();
            }
        }
        /// <summary>
        /// Binds the type names of the device files only to the device library's own classes, so a
        /// file cannot make any other .NET type be created.
        /// </summary>
        private sealed class DeviceTypesBinder : DefaultSerializationBinder
        {
            /// <summary>
            /// Resolves the name as usual, then accepts only non-generic types from the assembly
            /// that defines ModbusDevice. Any other name throws, which stops the whole
            /// deserialization.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (type.Assembly != typeof(ModbusDevice).Assembly || type.IsGenericType)
                    throw new JsonSerializationException("A device file may name only the device library's classes: " + typeName);
                return type;
            }
        }
    }
}
