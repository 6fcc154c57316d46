using System;
using Microsoft.Win32;

namespace comRegistry
{
    public class main
    {
        private static RegistryKey GetBaseKey(RegistryHive hive)
        {
            switch (hive)
            {
                case RegistryHive.CurrentUser: return Registry.CurrentUser;
                case RegistryHive.ClassesRoot: return Registry.ClassesRoot;
                case RegistryHive.Users: return Registry.Users;
                case RegistryHive.CurrentConfig: return Registry.CurrentConfig;
                default: return Registry.LocalMachine;
            }
        }

        public static bool MyRegistrySetValue(RegistryHive hive, string szSubKey, string szName, object value, RegistryValueKind valueKind)
        {
            try
            {
                using (RegistryKey key = GetBaseKey(hive).CreateSubKey(szSubKey))
                {
                    key.SetValue(szName, value, valueKind);
                }
                return true;
            }
            catch (Exception ex)
            {
                clsLog.main.WriteLogFile(string.Format("Exception on MyRegistrySetValue. Key={0}\\{1} Error={2}", szSubKey, szName, ex.Message), clsLog.main.LogType.Error);
                return false;
            }
        }

        /// <summary>Returns false and leaves value untouched when the key or the value is absent.</summary>
        public static bool MyRegistryGetValue(RegistryHive hive, string szSubKey, string szName, ref object value, RegistryValueKind valueKind)
        {
            try
            {
                using (RegistryKey key = GetBaseKey(hive).OpenSubKey(szSubKey))
                {
                    object pData = (key == null) ? null : key.GetValue(szName);
                    if (pData == null) return false;
                    value = pData;
                    return true;
                }
            }
            catch (Exception ex)
            {
                clsLog.main.WriteLogFile(string.Format("Exception on MyRegistryGetValue. Key={0}\\{1} Error={2}", szSubKey, szName, ex.Message), clsLog.main.LogType.Error);
                return false;
            }
        }

        public static bool MyRegistryFlushKey(RegistryHive hive, string szSubKey)
        {
            try
            {
                using (RegistryKey key = GetBaseKey(hive).OpenSubKey(szSubKey, true))
                {
                    if (key == null) return false;
                    key.Flush();
                }
                return true;
            }
            catch (Exception ex)
            {
                clsLog.main.WriteLogFile(string.Format("Exception on MyRegistryFlushKey. Key={0} Error={1}", szSubKey, ex.Message), clsLog.main.LogType.Error);
                return false;
            }
        }
    }
}
