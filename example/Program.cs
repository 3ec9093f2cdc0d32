/*
 * Runs the plug-in from a console host: it prints the plug-in's identity fields, gives it a
 * Program instance as host, runs Execute, then prints the main window size. GetParameter answers
 * only APPPATH and leaves value unchanged for any other name.
 */
using System;
using PluginInterface;
using PluginMELVELOR;

namespace Example
{
    // 示例宿主:加载插件,交给它宿主并执行
    class Program : IPluginHost
    {
        private string appPath;

        public void OpenConnection()
        {
            Console.WriteLine("host: connection opened");
        }

        public void GetParameter(string name, ref string value)
        {
            if (name == "APPPATH")
                value = appPath;
        }

        static void Main(string[] args)
        {
            IPlugin plugin = new pluginMelveLor();
            Console.WriteLine("plug-in " + plugin.Identify + ": " + plugin.Name + " " + plugin.Description + " " + plugin.Version
                + ", " + plugin.Author + ", " + plugin.ModuleType);
            // The first command-line argument becomes APPPATH; with no arguments this index throws
            // before Execute runs.
            plugin.Host = new Program { appPath = args[0] };
            plugin.Execute();
            Console.WriteLine("plug-in done, main window " + plugin.MainInterface.Width + "x" + plugin.MainInterface.Height);
        }
    }
}
