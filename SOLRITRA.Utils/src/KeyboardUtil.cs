using System;

namespace SOLRITRA.Utils
{
    /// <summary>
    /// Simulates keyboard input through Win32 calls. Key codes are cast to byte, so only the low 8
    /// bits of keyCode reach keybd_event.
    /// </summary>
    public class KeyboardUtil
    {
        /// <summary>
        /// shift按键的键值
        /// </summary>
        private const int ShiftKeyPressCode = 16;

        /// <summary>
        /// 按一次键（按下并弹起）
        /// </summary>
        public static void PressKeyOne(int keyCode)
        {
            // Without the key-up event the key stays logically held down for every later input.
            const int KEYEVENTF_KEYUP = 0x0002; // 按键弹起标志
            Win32Api.keybd_event((byte)keyCode, 0, 0, 0);
            Win32Api.keybd_event((byte)keyCode, 0, KEYEVENTF_KEYUP, 0);
        }

        /// <summary>
        /// 弹起键盘
        /// </summary>
        /// <param name="keyCode"></param>
        public static void KeyUp(int keyCode)
        {
            const int KEYEVENTF_KEYUP = 0x0002; // 按键弹起标志
            Win32Api.keybd_event((byte)keyCode, 0, KEYEVENTF_KEYUP, 0);
        }

        /// <summary>
        /// 按下键盘
        /// </summary>
        /// <param name="keyCode"></param>
        public static void KeyDown(int keyCode)
        {
            Win32Api.keybd_event((byte)keyCode, 0, 0, 0);
        }

        /// <summary>
        /// 切换到Shift状态再按下keyCode，相当于组合键Shift+keyCode
        /// </summary>
        /// <param name="keyCode"></param>
        public static void PressShiftKeyCmbination(int keyCode)
        {
            const int KEYEVENTF_KEYUP = 0x0002; // 按键弹起标志
            // Shift must go down before the target key, or the key is read without Shift.
            Win32Api.keybd_event(ShiftKeyPressCode, 0, 0, 0);
            Win32Api.keybd_event((byte)keyCode, 0, 0, 0);
            // Shift is released before the target key. Reversing these two releases gives the same
            // result because both keys were already down together.
            Win32Api.keybd_event(ShiftKeyPressCode, 0, KEYEVENTF_KEYUP, 0);
            Win32Api.keybd_event((byte)keyCode, 0, KEYEVENTF_KEYUP, 0);
        }

        /// <summary>
        /// 直接发送按键信息给对应的窗口句柄
        /// </summary>
        /// <param name="asiiCode">Asii码</param>
        public static void SendKey(int asiiCode)
        {
            //关键点，AttachThreadInput是必须的。
            AttachThreadInput(true);
            // WM_KEYDOWN is posted only, with no matching WM_KEYUP, so the target window sees a
            // single key-down.
            const int WM_KEYDOWN = 0x100;//Define   message   value   of   key   push   down   

            // GetFocus returns the focused window of the calling thread's input state. It only
            // finds the foreground window's focus while the two threads are attached.
            int intCurActiveWindow = Win32Api.GetFocus();

            // PostMessage queues the message and returns at once. Detaching right after does not
            // wait for the target to handle it.
            Win32Api.PostMessage(intCurActiveWindow, WM_KEYDOWN, asiiCode, 0);

            AttachThreadInput(false);
        }

        /// <summary>
        /// Attaches (true) or detaches (false) the calling thread's input to the foreground
        /// window's thread. Calls must be paired, or the threads stay sharing input state.
        /// </summary>
        private static void AttachThreadInput(bool attach)
        {
            //得到前置窗口的线程ID
            int iForeThread = Win32Api.GetWindowThreadProcessId(Win32Api.GetForegroundWindow(), 0);
            // If the foreground thread is this thread, attaching a thread to itself has no effect.
            int icurThread = Win32Api.GetCurrentThreadId();
            //关键代码，它绑定了两个线程，让调用线程也能得到前置窗口的焦点
            Win32Api.AttachThreadInput(iForeThread, icurThread, Convert.ToInt32(attach));
        }
    }
}
