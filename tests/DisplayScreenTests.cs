/*
 * Checks where DisplayScreen places forms, each case in its own Sandbox domain. This lets the
 * DisplayScreen registry value be written before DisplayScreen first reads it. The expected values
 * assume a single 1024x768 screen at the origin.
 */
using System.Drawing;
using System.Windows.Forms;

using Xunit;

namespace Torrimex.Navsuite.Common.Tests
{
    public class DisplayScreenTests
    {
        private const string Navsuite = @"SOFTWARE\Torrimex\Navsuite";

        [Fact]
        public void FormsArePlacedOnTheChosenScreen()
        {
            object[] values = (object[])Sandbox.Run(() =>
            {
                Sandbox.Reg(Navsuite, "DisplayScreen", "0");
                using (Form form = new Form())
                {
                    DisplayScreen.MoveFormOutOfVisibleArea(form);
                    Point outside = form.Location;
                    // One pixel beyond the form's own size, up and to the left, so a default
                    // 300x300 form lands at (-301, -301) and none of it shows.
                    Point expectedOutside = new Point(-(form.Width + 1), -(form.Height + 1));
                    DisplayScreen.MoveFormIntoVisibleArea(form, new Point(10, 20));
                    Point offset = form.Location;
                    DisplayScreen.SetFormSizeToScreenSize(form);
                    DisplayScreen.MoveFormIntoVisibleArea(form);
                    // Sizing to the screen and then moving with no offset is expected to make the
                    // form's bounds equal the screen's bounds.
                    return new object[] { DisplayScreen.Screen.Bounds, outside == expectedOutside, offset, form.Bounds };
                }
            }, null);

            Rectangle xvfbScreen = new Rectangle(0, 0, 1024, 768);
            Assert.Equal(new object[] { xvfbScreen, true, new Point(10, 20), xvfbScreen }, values);
        }

        [Fact]
        public void ScreenValueNamingNoAttachedScreenKeepsThePrimaryScreen()
        {
            // A screen index past the attached screens, a negative one and a non-number all leave
            // the primary screen in use.
            foreach (string screenValue in new[] { "9", "-1", "second" })
            {
                Assert.Equal(true, Sandbox.Run(() =>
                {
                    Sandbox.Reg(Navsuite, "DisplayScreen", Sandbox.Arg);
                    return DisplayScreen.Screen.Primary;
                }, screenValue));
            }
        }
    }
}
