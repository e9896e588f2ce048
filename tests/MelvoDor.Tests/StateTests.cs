/*
 * Checks that a change of IsHideTool raises both its own name and IsHideToolFull, and that
 * assigning the same value again raises nothing.
 */
using System.Collections.Generic;
using MelvoDor.Models.State;
using Xunit;

namespace MelvoDor.Tests
{
    public class StateTests
    {
        [Fact]
        public void HidingTheToolsIsAlsoRaisedUnderTheNameTheToolBarHandlersListenTo()
        {
            var state = new ApplicationState();
            var raised = new List<string>();
            state.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            state.IsHideTool = true;
            state.IsHideTool = true;

            Assert.Equal(new[] { "IsHideTool", "IsHideToolFull" }, raised);
        }
    }
}
