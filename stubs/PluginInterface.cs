// Stand-in for the host program's interface assembly: the members that the plug-in implements and calls.
using System.Windows.Forms;

namespace PluginInterface
{
    public interface IPlugin
    {
        string Description { get; }
        string Author { get; }
        string Name { get; }
        string Version { get; }
        string ModuleType { get; }
        string Identify { get; }
        IPluginHost Host { get; set; }
        Form MainInterface { get; }
        void Initialize();
        void Dispose();
        void Execute();
        void Start();
        void Stop();
    }

    public interface IPluginHost
    {
        void OpenConnection();
        void GetParameter(string name, ref string value);
    }
}
