/*
 * Registers the four motor hotkeys against a window handle and checks MoveActionAtomDic, which
 * keeps one global atom per move name.
 */
using System;
using System.Linq;
using Xunit;

namespace ObriRa.Common.Tests
{
    /// <summary>
    /// Job 11: Ctrl+arrow hotkeys for the motors, each under a global atom named for its move.
    /// </summary>
    public class HotKeyTests
    {
        [Fact]
        public void Hotkeys_GetOneAtomPerMove_AndCanBeRegisteredAgain()
        {
            IntPtr window = new IntPtr(0x1234);
            HotKeyHelper.RegisterGlobalHotKey(window);
            short[] first = HotKeyHelper.MoveActionAtomDic.Values.ToArray();

            Assert.Equal(new[] { "MotorXMoveLeft", "MotorXMoveRight", "MotorYMoveUp", "MotorYMoveDown" }, HotKeyHelper.MoveActionAtomDic.Keys);
            // Global atoms added from string names fall between 0xC000 and 0xFFFF, so each value
            // read as unsigned must be at least 0xC000.
            Assert.All(first, atom => Assert.True((ushort)atom >= 0xC000));
            Assert.Equal(4, first.Distinct().Count());

            // Registering a second time must reuse the same four atoms instead of adding new ones.
            HotKeyHelper.RegisterGlobalHotKey(window);
            Assert.Equal(first, HotKeyHelper.MoveActionAtomDic.Values);
            HotKeyHelper.UnRegisterGlobalHotKey(window);
        }
    }
}
