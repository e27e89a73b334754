using System;
using System.IO;
using Android;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the app as the host does, with its own ANDROID_DATA and EXTERNAL_STORAGE folders.
/// </summary>
public abstract class AppTest : IDisposable
{
    protected readonly string Storage = Folder();
    readonly string data = Folder();

    static string Folder()
    {
        string path = Path.Combine(Path.GetTempPath(), "scout-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(path);
        return path;
    }

    /// <summary>Starts the app and returns its first screen.</summary>
    protected string Start()
    {
        Environment.SetEnvironmentVariable("ANDROID_DATA", data);
        Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", Storage);
        Device.Start(typeof(lite.iscoutfmm2017.dalleno.MainFilePickerActivity).Assembly);
        return Device.Screen();
    }

    /// <summary>Runs the host commands in turn and returns the last screen.</summary>
    protected static string Run(params string[] commands)
    {
        string screen = "";
        foreach (string command in commands)
        {
            Device.Run(command);
            screen = Device.Screen();
        }
        return screen;
    }

    public void Dispose()
    {
        Directory.Delete(Storage, true);
        Directory.Delete(data, true);
    }
}
