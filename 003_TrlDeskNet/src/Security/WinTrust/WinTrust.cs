namespace Security.WinTrust {
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;


    /// <summary>
    /// File to check, as the WINTRUST_FILE_INFO structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal class WinTrustFileInfo {
        public uint StructSize = (uint)Marshal.SizeOf(typeof(WinTrustFileInfo));
        public IntPtr FilePath;
        public IntPtr hFile = IntPtr.Zero;
        public IntPtr pgKnownSubject = IntPtr.Zero;

        public WinTrustFileInfo(string strFilePath) {
            FilePath = Marshal.StringToCoTaskMemAuto(strFilePath);
        }

        public void Free() {
            if (FilePath != IntPtr.Zero) {
                Marshal.FreeCoTaskMem(FilePath);
                FilePath = IntPtr.Zero;
            }
        }
    }

    /// <summary>
    /// Request to the trust provider, as the WINTRUST_DATA structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class WINTRUST_DATA {
        public uint StructSize = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA));
        public IntPtr PolicyCallbackData = IntPtr.Zero;
        public IntPtr SIPClientData = IntPtr.Zero;
        public WinTrustDataUIChoice UIChoice = WinTrustDataUIChoice.None;
        public WinTrustDataRevocationChecks RevocationChecks = WinTrustDataRevocationChecks.None;
        public WinTrustDataChoice UnionChoice = WinTrustDataChoice.File;
        public IntPtr FileInfoPtr;
        public WinTrustDataStateAction StateAction = WinTrustDataStateAction.Ignore;
        public IntPtr StateData = IntPtr.Zero;
        public string URLReference = null;
        public WinTrustDataProvFlags ProvFlags = WinTrustDataProvFlags.RevocationCheckChainExcludeRoot;
        public WinTrustDataUIContext UIContext = WinTrustDataUIContext.Execute;

        public WINTRUST_DATA(IntPtr fileInfoPtr) {
            FileInfoPtr = fileInfoPtr;
        }
    }

    /// <summary>
    /// Checks the Authenticode signature embedded in a file through the system's trust provider.
    /// Where the system has none (no wintrust library), the file counts as not verified.
    /// </summary>
    public static class WinTrust {
        private static readonly Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 = new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");

        [DllImport("wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
        private static extern WinVerifyTrustResult WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, [In] WINTRUST_DATA pWVTData);

        /// <summary>
        /// Verifies the embedded signature of the file, reports the result to the user and
        /// returns whether the file is verified.
        /// </summary>
        public static bool VerifyEmbeddedSignature(string strFileName) {
            WinVerifyTrustResult result;
            string strReason;
            WinTrustFileInfo fileinfo = new WinTrustFileInfo(strFileName);
            IntPtr fileinfoPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(WinTrustFileInfo)));
            try {
                Marshal.StructureToPtr(fileinfo, fileinfoPtr, false);
                result = WinVerifyTrust(IntPtr.Zero, WINTRUST_ACTION_GENERIC_VERIFY_V2, new WINTRUST_DATA(fileinfoPtr));
                strReason = result.ToString();
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) {
                result = WinVerifyTrustResult.ProviderUnknown;
                strReason = "no signature verification is available on this system";
            }
            finally {
                Marshal.FreeCoTaskMem(fileinfoPtr);
                fileinfo.Free();
            }

            bool flgVerified = (result == WinVerifyTrustResult.Success);
            MessageBox.Show(flgVerified ? "\"" + strFileName + "\" is signed and verified."
                                        : "\"" + strFileName + "\" is not verified (" + strReason + ").");
            return flgVerified;
        }
    }
}
