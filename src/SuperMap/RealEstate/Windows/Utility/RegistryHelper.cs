/*
 * Reads and writes string values under a subkey of HKEY_CURRENT_USER\Software, opening and
 * disposing the key on each call. Write creates the key path when it is absent.
 */
using Microsoft.Win32;

namespace SuperMap.RealEstate.Windows.Utility
{
    /// <summary>
    /// 读写当前用户注册表 HKEY_CURRENT_USER\Software 下的配置
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// 读取配置，未保存时返回null
        /// </summary>
        public static string Read(string key, string name)
        {
            using (RegistryKey _Key = Registry.CurrentUser.OpenSubKey(@"Software\" + key))
            {
                // Returns null when the key is missing or when the value is absent or not a
                // string, for example a DWORD.
                return _Key == null ? null : _Key.GetValue(name) as string;
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public static void Write(string key, string name, string value)
        {
            using (RegistryKey _Key = Registry.CurrentUser.CreateSubKey(@"Software\" + key))
            {
                _Key.SetValue(name, value);
            }
        }
    }
}
