using System.Windows.Forms;

namespace PluginMELVELOR
{
    // 插件主界面
    public class FrmMain : Form
    {
    }
}
