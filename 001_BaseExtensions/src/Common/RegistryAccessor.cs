using System;
using Microsoft.Win32;

namespace BaseExtensions.Common
{
    /// <summary>
    /// Reads the viewer's settings that this library needs from the registry.
    /// </summary>
    public class RegistryAccessor
    {
        const string REG_PATH_APP = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\App";
        const string REG_NAME_APP_PRODUCT_NAME = "ProductName";

        /// <summary>
        /// The product name the installer wrote; empty when absent.
        /// </summary>
        public static string GetAppProductName()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(REG_PATH_APP))
                {
                    return key == null ? "" : Convert.ToString(key.GetValue(REG_NAME_APP_PRODUCT_NAME));
                }
            }
            catch
            {
            }
            return "";
        }
    }
}
