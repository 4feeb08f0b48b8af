/*
 * A form that stores the module identifier together with either a user name and password or an
 * argument array, depending on which constructor was used. The fields the chosen constructor does
 * not set stay null.
 */
using System.Windows.Forms;

namespace SuperMap.RealEstate.Windows.Forms
{
    /// <summary>
    /// 模块窗体，保存启动时传入的模块标识和参数
    /// </summary>
    public class FormModule : Form
    {
        private string _ModuleGuid;
        private string _UserName;
        private string _Password;
        private string[] _Args;

        public FormModule(string ModuleGuid, string UserName, string Password)
        {
            _ModuleGuid = ModuleGuid;
            _UserName = UserName;
            _Password = Password;
        }

        public FormModule(string ModuleGuid, string[] args)
        {
            _ModuleGuid = ModuleGuid;
            _Args = args;
        }
    }
}
