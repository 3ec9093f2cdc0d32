/*
 * Wraps Windows CE process calls from coredll.dll so managed code can start an executable, wait
 * for it, read its exit code and release its handles. CreateProcess fills a ProcessInfo with the
 * new process and thread handles, which the caller then passes to WaitForSingleObject,
 * GetExitCodeProcess and CloseHandle.
 */
using System;
using System.Runtime.InteropServices;


namespace PluginMELVELOR
{
    class CeProcess
    {
        [StructLayout(LayoutKind.Sequential)]
        public class ProcessInfo
        {
            /// <summary>
            /// Sequential layout mirrors the native process-information record, so the field order
            /// must stay as it is; the native call writes both handles and both ids.
            /// </summary>
            public IntPtr hProcess = IntPtr.Zero;
            public IntPtr hThread = IntPtr.Zero;
            public int ProcessId = 0;
            public int ThreadId = 0;
        }

        [DllImport("coredll.dll", SetLastError = true)]
        static extern int CreateProcess(string imageName, string cmdLine,
           IntPtr lpProcessAttributes, IntPtr lpThreadAttributes,
           int boolInheritHandles, int dwCreationFlags, IntPtr lpEnvironment,
           IntPtr lpszCurrentDir, byte[] si, ProcessInfo pi);
        [DllImport("coredll.dll")]
        extern static int GetLastError();

        public static bool CreateProcess(string ExeName, string CmdLine, ProcessInfo pi)
        {
            if (pi == null)
                pi = new ProcessInfo();
            // A zero-filled 128-byte buffer is sent as startup information, with no handle
            // inheritance, no creation flags and the default environment and directory; a nonzero
            // native result means the launch succeeded.
            byte[] si = new byte[128];
            return CreateProcess(ExeName, CmdLine, IntPtr.Zero, IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero, si, pi) != 0;
        }

        [DllImport("coredll.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        [DllImport("coredll.dll")]
        public static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int GetExitCodeProcess(IntPtr hProcess, ref int lpExitCode);
    }
}
