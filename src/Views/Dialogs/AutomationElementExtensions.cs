using System.Linq;
using System.Windows.Automation;

namespace MelvoDor.Views.Dialogs
{
    public static class AutomationElementExtensions
    {
        /// <summary>
        /// The element's children of that control type; null when it has none.
        /// </summary>
        public static AutomationElement[] FindChildByControlType(this AutomationElement element, ControlType controlType)
        {
            var children = element.FindAll(TreeScope.Children, new PropertyCondition(AutomationElement.ControlTypeProperty, controlType))
                                  .Cast<AutomationElement>().ToArray();
            return children.Length > 0 ? children : null;
        }
    }
}
