/*
 * Plugin entry that, when executed, launches an external PluginPlane.exe and blocks until it
 * exits. The host supplies itself through Host; Execute opens the host's connection, asks it for
 * the application path and builds the executable's location from that path and the plugin name.
 * CeProcess then starts the program, waits for it, reads its exit code and closes both handles.
 * Initialize, Dispose, Start and Stop do nothing.
 */
using System;
using System.Windows.Forms;
using System.IO;

// 接口类
using PluginInterface;

namespace PluginMELVELOR
{
    public class pluginMelveLor : IPlugin
    {
        /// <summary>
        /// This value is also a folder name, because Execute looks for the executable under
        /// Plugins\ followed by it, so renaming it moves the expected location.
        /// </summary>
        private string pluginName = "Plane";
        private string pluginDescription = "乘机服务";
        private string pluginAuthor = "示例科技";
        private string pluginVersion = "1.00";
        private string pluginIdentify = "44";
        private string pluginModuleType = "EXE";
        private IPluginHost pluginHost = null;
        private Form pluginInterface = new FrmMain();

        // 插件描述
        public string Description
        {
            get { return pluginDescription; }
        }
        // 插件作者
        public string Author
        {
            get { return pluginAuthor; }
        }
        // 插件名称
        public string Name
        {
            get { return pluginName; }
        }
        // 插件版本
        public string Version
        {
            get { return pluginVersion; }
        }
        // 插件类型
        public string ModuleType
        {
            get { return pluginModuleType; }
        }

        // 插件标识
        public string Identify
        {
            get { return pluginIdentify; }
        }
        // 提供给插件的宿主
        public IPluginHost Host
        {
            set { pluginHost = value; }
            get { return pluginHost; }
        }
        // 插件主界面
        public Form MainInterface
        {
            get { return pluginInterface; }
        }
        public void Initialize()
        {
        }

        public void Dispose()
        {
        }

        // 实现的插件功能
        public void Execute()
        {
            // Without a host there is no connection and no application path, so execution stops
            // silently.
            if (pluginHost != null)
            {
                pluginHost.OpenConnection();               
            }
            else
                return;            
            string path = "";            
            pluginHost.GetParameter("APPPATH",ref path);           
            pluginInterface.Width = 800;
            pluginInterface.Height = 600;                   
            // For example, an APPPATH of \Program Files\App gives \Program
            // Files\App\Plugins\Plane\PluginPlane.exe.
            path = path + @"\Plugins\" + pluginName + @"\PluginPlane.exe";
            if (!File.Exists(path))
            {
                return;
            }
            CeProcess.ProcessInfo pro = new CeProcess.ProcessInfo();
            if (!CeProcess.CreateProcess(path, "", pro))
            {
                return;
            }
            int exitCode = 0;
            // uint.MaxValue is the infinite timeout, so the calling thread blocks until the
            // launched program ends.
            CeProcess.WaitForSingleObject(pro.hProcess, uint.MaxValue);
            CeProcess.GetExitCodeProcess(pro.hProcess, ref exitCode);
            // Both handles from the launch are closed here, after the process has finished.
            CeProcess.CloseHandle(pro.hProcess);
            CeProcess.CloseHandle(pro.hThread);      
            return;
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
