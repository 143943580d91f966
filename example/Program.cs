/*
 * Reads a series of AppSettingsHelper values and prints each to the console, then creates a form,
 * places it through DisplayScreen and prints where it ended up. The first access to
 * AppSettingsHelper runs that class's static initialisation. The tests show that this
 * initialisation fails with a TypeInitializationException when a required appSetting is missing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Torrimex.Navsuite.Common;

/// <summary>
/// Prints the settings that a Navsuite program reads from this library.
/// </summary>
static class Program
{
    static void Main()
    {
        Console.WriteLine("Product: " + AppSettingsHelper.Product + ", images: " + AppSettingsHelper.ImageResourceBasePath);
        Console.WriteLine("Modifiable data: " + AppSettingsHelper.NavsuiteModifiableDataDirectory);
        Console.WriteLine("Static data: " + AppSettingsHelper.NavsuiteStaticDataDirectory);
        Console.WriteLine("Event mediator: " + AppSettingsHelper.EventMediatorMulticastAddress + ":" + AppSettingsHelper.EventMediatorMulticastPort);
        Console.WriteLine("Model server timeout: " + AppSettingsHelper.ModelServerFacadeDefaultTimeout);
        Console.WriteLine("PositionAcceptanceLevel: " + AppSettingsHelper.PositionAcceptanceLevel + ", FixQualitySource: " + AppSettingsHelper.FixQualitySource);
        Console.WriteLine("Mouse connected: " + AppSettingsHelper.IsMouseConnected);
        Console.WriteLine("Channel dump filter: " + AppSettingsHelper.ChannelDumpFilter);
        // In the tests, the argument picks a number from the RadarRedrawParameter entry for the
        // screen width, counting from one; with 1024:60,120,300,600 on a 1024-wide screen it gives
        // 60.
        Console.WriteLine("Radar redraw parameter (1 PPI): " + AppSettingsHelper.RadarRedrawParameter(1));
        Console.WriteLine("Feature AIS: " + AppSettingsHelper.Feature("AIS"));
        using (Form form = new Form())
        {
            DisplayScreen.MoveFormIntoVisibleArea(form, new Point(10, 20));
            Console.WriteLine("Form location: " + form.Location);
        }
    }
}
