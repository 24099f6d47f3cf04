/*
 * Sets WinINet options through InternetSetOption with handle 0. The public methods only choose an
 * option code and an optional integer value.
 */
using System.Runtime.InteropServices;

namespace NortaTor.Classes {
    public static class WinInetHelper {
        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Auto, EntryPoint = "InternetSetOption")]
        private static extern bool InternetSetOption(int hInternet, int dwOption, System.IntPtr lpBuffer,
        int dwBufferLength);

        public static bool SupressCookiePersist() {
            return SetOption(81, 3);
        }

        public static bool EndBrowserSession() {
            return SetOption(42, null);
        }

        /// <summary>
        /// A null option passes a null buffer of size 0. Otherwise the int is written into a 4-byte
        /// CoTaskMem block, which is freed after the call. The native result is returned unchanged,
        /// and SetLastError lets a caller read Marshal.GetLastWin32Error after a false result.
        /// </summary>
        private static bool SetOption(int settingCode, int? option) {
            System.IntPtr optionPtr = System.IntPtr.Zero;
            int size = 0;
            if (option != null) {
                size = sizeof(int);
                optionPtr = Marshal.AllocCoTaskMem(size);
                Marshal.WriteInt32(optionPtr, option.Value);
            }
            bool success = InternetSetOption(0, settingCode, optionPtr, size);
            if (optionPtr != System.IntPtr.Zero) Marshal.FreeCoTaskMem(optionPtr);
            return success;
        }
    }

}
