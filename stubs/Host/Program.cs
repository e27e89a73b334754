// Stand-in for the Android host: starts the app's launcher activity, then takes one command a
// line (tap, type, menu, key, page, dialog, rotate) and prints the screen after each.
using System;
using Android;

Device.Start(typeof(lite.iscoutfmm2017.dalleno.MainFilePickerActivity).Assembly);
Console.Write(Device.Screen());
string line;
while (Device.Running && (line = Console.ReadLine()) != null)
{
	try
	{
		Device.Run(line);
	}
	catch (Exception e) when (e is ArgumentException || e is FormatException)
	{
		Console.WriteLine("? " + e.Message);
	}
	Console.Write(Device.Screen());
}
