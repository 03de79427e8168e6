using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Plugin.Interface;
using Xunit;

namespace VelriRex.Reports.AddIn.Tests
{
    public class ReportsAddInTests
    {
        [Fact]
        public void AReportMenuOpensOneWindowPerReportUntilItIsClosed()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            DorteLorPlugin addIn = new ReportsAddIn();
            // As the shell: a screen request from the add-in goes back to its GetEditorForObject.
            addIn.ScreenDisplayNeeded += (s, e) =>
            {
                ControlFrameworkType framework; string category, title;
                addIn.GetEditorForObject(e.ScreenKey, "", ControlDisplayType.Popup, out framework, out category, out title, 0);
            };
            Assert.Contains("Key=\"FacilityCodeReportMenu\"", addIn.MenuXML);
            Func<List<FacilityCodeParameter>> open = () => { Application.DoEvents(); return Application.OpenForms.OfType<FacilityCodeParameter>().ToList(); };

            addIn.MenuItemClicked("FacilityCodeReportMenu", 0);
            FacilityCodeParameter first = Assert.Single(open());
            addIn.MenuItemClicked("FacilityCodeReportMenu", 0);
            Assert.Same(first, Assert.Single(open()));

            // A closed report's window is let go: the next click opens a new one.
            first.Close();
            addIn.MenuItemClicked("FacilityCodeReportMenu", 0);
            FacilityCodeParameter second = Assert.Single(open());
            Assert.NotSame(first, second);
            second.Close();
        }
    }
}
