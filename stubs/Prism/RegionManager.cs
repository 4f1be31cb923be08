// Stand-in for Prism 5's region navigation (Microsoft.Practices.Prism.Regions): a region is a
// ContentControl marked with RegionManager.RegionName; navigating puts the view resolved by name
// from the Unity container into it.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Unity;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        void RequestNavigate(string regionName, string source);
    }

    /// <summary>
    /// Implemented by a view or its DataContext to take part in navigation.
    /// </summary>
    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);
        bool IsNavigationTarget(NavigationContext navigationContext);
        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public class NavigationContext
    {
        public NavigationContext(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager),
                new PropertyMetadata(null, OnRegionNameChanged));

        private static readonly Dictionary<string, ContentControl> Regions = new Dictionary<string, ContentControl>();
        private readonly IUnityContainer _container;

        public RegionManager(IUnityContainer container)
        {
            _container = container;
        }

        public static string GetRegionName(DependencyObject element)
        {
            return (string)element.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject element, string value)
        {
            element.SetValue(RegionNameProperty, value);
        }

        /// <summary>
        /// Shows the view registered under source in the region. A view the region already shows
        /// is left as it is, without a second OnNavigatedTo.
        /// </summary>
        public void RequestNavigate(string regionName, string source)
        {
            var host = Regions[regionName];
            if (!host.Dispatcher.CheckAccess())
            {
                host.Dispatcher.Invoke(() => RequestNavigate(regionName, source));
                return;
            }
            var view = _container.Resolve<object>(source);
            if (ReferenceEquals(host.Content, view)) return;
            var context = new NavigationContext(new Uri(source, UriKind.Relative));
            NavigationAware(host.Content)?.OnNavigatedFrom(context);
            host.Content = view;
            NavigationAware(view)?.OnNavigatedTo(context);
        }

        private static INavigationAware NavigationAware(object view)
        {
            return view as INavigationAware ?? (view as FrameworkElement)?.DataContext as INavigationAware;
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Regions[(string)e.NewValue] = (ContentControl)d;
        }
    }
}
