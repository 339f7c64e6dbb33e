/*
 * Registers Ctrl plus the four arrow keys as system-wide hot keys for one window, one per motor
 * move action. Each action name becomes a global atom whose value is the hot-key id, and
 * MoveActionAtomDic maps names to those ids so WM_HOTKEY messages can be matched back.
 * Unregistering must use the same window handle as registration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace ObriRa.Common
{
    public class HotKeyHelper
    {
        /// <summary>
        /// Windows posts this message number to the registered window when one of the hot keys is
        /// pressed.
        /// </summary>
        public const int WM_HOTKEY = 0x0312;
        public static Dictionary<string, short> MoveActionAtomDic = new Dictionary<string, short>();

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, ModifierKeys fsModifiers, int vk);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern short GlobalAddAtom(string lpString);
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern short GlobalFindAtom(string lpString);
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern short GlobalDeleteAtom(short nAtom);

        private static readonly Lazy<HotKeyHelper> _instance = new Lazy<HotKeyHelper>(() => { return new HotKeyHelper(); });
        public static HotKeyHelper Instance
        {
            get
            {
                return _instance.Value;
            }
        }


        private HotKeyHelper()
        {

        }

        public static void RegisterGlobalHotKey(System.IntPtr hwnd)
        {
            // Clearing first is needed because Dictionary.Add throws on a key already present when
            // the keys are registered a second time.
            MoveActionAtomDic.Clear();
            RegisterMoveActionHotKey(hwnd, EHotKey.Left, "MotorXMoveLeft");
            RegisterMoveActionHotKey(hwnd, EHotKey.Right, "MotorXMoveRight");
            RegisterMoveActionHotKey(hwnd, EHotKey.Up, "MotorYMoveUp");
            RegisterMoveActionHotKey(hwnd, EHotKey.Down, "MotorYMoveDown");
        }
        public static void UnRegisterGlobalHotKey(System.IntPtr hwnd)
        {
            UnRegisterMoveActionHotKey(hwnd, "MotorXMoveLeft");
            UnRegisterMoveActionHotKey(hwnd, "MotorXMoveRight");
            UnRegisterMoveActionHotKey(hwnd, "MotorYMoveUp");
            UnRegisterMoveActionHotKey(hwnd, "MotorYMoveDown");
        }

        private static void RegisterMoveActionHotKey(System.IntPtr hwnd, EHotKey hotKey, string actionName)
        {
            // An atom left over with the same name is deleted first, so the next call creates it
            // again and gets a fresh value.
            short atomId = GlobalFindAtom(actionName);
            if (atomId != 0)
            {
                GlobalDeleteAtom(atomId);
            }
            short atom = GlobalAddAtom(actionName);
            HotKeyHelper.MoveActionAtomDic.Add(actionName, atom);
            // The atom value is used as the hot-key id and the enum value as the virtual-key code.
            // ModifierKeys.Control has the same value as the native control flag.
            RegisterHotKey(hwnd, atom, ModifierKeys.Control, (int)hotKey);
        }

        private static void UnRegisterMoveActionHotKey(System.IntPtr hwnd, string actionName)
        {
            // The atom is looked up again by name instead of from the dictionary, and the
            // dictionary entries stay in place after unregistering.
            short atom = GlobalFindAtom(actionName);
            UnregisterHotKey(hwnd, atom);
            GlobalDeleteAtom(atom);
        }
    }
}
