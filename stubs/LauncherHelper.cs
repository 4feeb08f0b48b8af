// Stand-in for the launcher program that starts the modules of the suite: no launcher is part of
// this project and Program.Main starts the tool itself, so there is nothing to close.
namespace SuperMap.RealEstate.Launcher_WinForm
{
    /// <summary>
    /// 启动器的替身，本工具独立运行，没有需要关闭的启动器。
    /// </summary>
    public static class LauncherHelper
    {
        /// <summary>
        /// 关闭启动器
        /// </summary>
        public static void Close(int exitCode)
        {
        }
    }
}
