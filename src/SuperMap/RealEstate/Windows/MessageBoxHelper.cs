/*
 * Shows a modal warning box with a fixed caption and returns the button the user pressed.
 */
using System.Windows.Forms;

namespace SuperMap.RealEstate.Windows
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class MessageBoxHelper
    {
        /// <summary>
        /// 显示警告
        /// </summary>
        public static DialogResult ShowWarning(string text, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, "警告", buttons, MessageBoxIcon.Warning);
        }
    }
}
