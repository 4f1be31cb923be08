using System.Windows;

namespace Device.Base.Core.Extensions
{
    public static class ViewExtensions
    {
        /// <summary>
        /// Makes the view model the view's DataContext.
        /// </summary>
        public static void SetValue(this FrameworkElement view, object viewModel)
        {
            view.DataContext = viewModel;
        }
    }
}
