/*
 * Tests the plug-in with the test class as its host. xUnit builds a new instance per test, so
 * APPPATH names a fresh random temp directory, never created unless a test does so, and the
 * OpenConnection count starts at zero.
 */
using System.Diagnostics;
using System.IO;
using PluginInterface;
using PluginMELVELOR;
using Xunit;

public class PluginTests : IPluginHost
{
    string appPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    int opened;
    IPlugin plugin = new pluginMelveLor();

    void IPluginHost.OpenConnection() { opened++; }
    void IPluginHost.GetParameter(string name, ref string value) { if (name == "APPPATH") value = appPath; }

    [Fact]
    public void DescribesItselfToTheHost()
    {
        Assert.Equal("Plane", plugin.Name);
        Assert.Equal("乘机服务", plugin.Description);
        Assert.Equal("1.00", plugin.Version);
        Assert.Equal("44", plugin.Identify);
        Assert.Equal("EXE", plugin.ModuleType);
        Assert.IsType<FrmMain>(plugin.MainInterface);
    }

    [Fact]
    public void ExecuteRunsPluginPlaneUntilItEnds()
    {
        string dir = Path.Combine(appPath, "Plugins", "Plane"), exe = Path.Combine(dir, "PluginPlane.exe");
        Directory.CreateDirectory(dir);
        // The script sleeps a second before creating done, so the done check passes only if
        // Execute waits for the process to end; the chmod call ties this test to Unix-like
        // systems.
        File.WriteAllText(exe, "#!/bin/sh\nsleep 1\ntouch '" + dir + "/done'\n");
        Process.Start("chmod", "+x " + exe).WaitForExit();
        plugin.Host = this;
        plugin.Execute();
        Assert.True(File.Exists(Path.Combine(dir, "done")));
        Assert.Equal(1, opened);
        Assert.Equal(800, plugin.MainInterface.Width);
        Assert.Equal(600, plugin.MainInterface.Height);
    }

    [Fact]
    public void ExecuteStopsWithoutHostOrPluginPlane()
    {
        int width = plugin.MainInterface.Width;
        // Without a host, Execute leaves the window width unchanged.
        plugin.Execute();
        Assert.Equal(width, plugin.MainInterface.Width);
        plugin.Host = this;
        plugin.Execute();
        Assert.Equal(1, opened);
        Assert.Equal(800, plugin.MainInterface.Width);
    }
}
