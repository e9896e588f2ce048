using System.Windows;

namespace MelvoDor.Views
{
    public static class FrameworkElementExtensions
    {
        /// <summary>
        /// The view port view model of a window; the main window sets its own.
        /// </summary>
        public static readonly DependencyProperty VrViewProperty =
            DependencyProperty.RegisterAttached("VrView", typeof(object), typeof(FrameworkElementExtensions));

        public static object GetVrView(DependencyObject element)
        {
            return element.GetValue(VrViewProperty);
        }

        public static void SetVrView(DependencyObject element, object value)
        {
            element.SetValue(VrViewProperty, value);
        }
    }
}
