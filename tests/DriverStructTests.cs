/*
 * Marshals the driver structs to native bytes and checks their sizes, field offsets and default
 * values, so a change to the layout of any struct fails here before it reaches the driver.
 * ToNative copies a struct into unmanaged memory and back into a byte array. The other tests read
 * fields out of that array at the offsets Marshal.OffsetOf reports.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

namespace ObriRa.Common.Tests
{
    /// <summary>
    /// Job 10: the structs handed to the printer's driver keep their defaults and native layout.
    /// </summary>
    public class DriverStructTests
    {
        /// <summary>
        /// Returns the struct's bytes exactly as the marshaller lays them out; the buffer is freed
        /// in finally even if StructureToPtr throws.
        /// </summary>
        static byte[] ToNative<T>(T value)
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // false because the freshly allocated buffer holds no earlier structure whose
                // contents would need freeing first.
                Marshal.StructureToPtr(value, buffer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Each size is what Marshal.SizeOf must report, fixed arrays and padding included, so a
        /// changed field type or array length shows up here.
        /// </summary>
        [Theory]
        [InlineData(typeof(RIPHEADER), 48)]
        [InlineData(typeof(PRINT_INFO), 932)]
        [InlineData(typeof(UVLAMPINFO), 16)]
        [InlineData(typeof(MOVE_INFO), 64)]
        [InlineData(typeof(WaveValue), 1252)]
        [InlineData(typeof(WaveInfoEdit), 25040)]
        [InlineData(typeof(HardWareVersionInfo), 1900)]
        [InlineData(typeof(LogFileAllNames), 20480)]
        [InlineData(typeof(BOARD_ENCRYPTION), 1308)]
        [InlineData(typeof(PrnBlockFrame), 1048576)]
        [InlineData(typeof(PRN_INFO), 28)]
        [InlineData(typeof(SPrayPositionInfo), 48)]
        public void NativeSizes_MatchTheDriver(Type type, int size)
        {
            Assert.Equal(size, Marshal.SizeOf(type));
        }

        [Fact]
        public void PrintInfo_DriverDefaults_LandAtTheirOffsets()
        {
            // The path constructor must fill in the driver defaults checked below as well as the
            // file name.
            PRINT_INFO info = new PRINT_INFO(@"C:\jobs\a.prn");
            byte[] bytes = ToNative(info);

            // The file name is stored from offset 0 as single-byte characters: 13 bytes for this
            // 13-character path.
            Assert.Equal(@"C:\jobs\a.prn", System.Text.Encoding.ASCII.GetString(bytes, 0, 13));
            Assert.Equal(1, BitConverter.ToInt32(bytes, (int)Marshal.OffsetOf(typeof(PRINT_INFO), "MultiplePass")));
            Assert.Equal(10f, BitConverter.ToSingle(bytes, (int)Marshal.OffsetOf(typeof(PRINT_INFO), "FlashBarWidth")));
            Assert.Equal(100, BitConverter.ToInt32(bytes, (int)Marshal.OffsetOf(typeof(PRINT_INFO), "FlashBarRatio")));
            Assert.Equal(1, BitConverter.ToInt32(bytes, (int)Marshal.OffsetOf(typeof(PRINT_INFO), "VerticalBlock")));
            Assert.Equal(-1, BitConverter.ToInt32(bytes, (int)Marshal.OffsetOf(typeof(PRINT_INFO), "RecoverPrintPass")));
            // VerticalSpacing is a character field whose default is the digit '0', not the byte
            // zero.
            Assert.Equal((byte)'0', bytes[(int)Marshal.OffsetOf(typeof(PRINT_INFO), "VerticalSpacing")]);
            // Pins m_AddOilChannel at offset 928 of the 932 bytes, so any field inserted or
            // resized ahead of it fails the test.
            Assert.Equal(928, (int)Marshal.OffsetOf(typeof(PRINT_INFO), "m_AddOilChannel"));
        }

        [Fact]
        public void OneByteFlags_AndKeyCodes_ReachTheDriverAsItReadsThem()
        {
            // The BOARD_ENCRYPTION constructor must leave 1 in the first native byte.
            Assert.Equal(1, ToNative(new BOARD_ENCRYPTION(""))[0]);

            UVLAMPINFO lamp = new UVLAMPINFO(true) { OffsetPos = 2.5f, backwardEnable = true };
            byte[] bytes = ToNative(lamp);
            Assert.Equal(2.5f, BitConverter.ToSingle(bytes, 0));
            // Both flags reach the driver as single bytes at offsets 12 and 13, here reading 0 and
            // 1.
            Assert.Equal(new byte[] { 0, 1 }, new[] { bytes[12], bytes[13] });

            // These key codes are the Windows virtual-key codes for the four arrow keys, 37 to 40.
            Assert.Equal(new[] { 37, 38, 39, 40 }, new[] { (int)EHotKey.Left, (int)EHotKey.Up, (int)EHotKey.Right, (int)EHotKey.Down });
        }

        [Fact]
        public void WaveValue_CheckValue_IsTheXorOfItsFields_AndTheLastNativeByte()
        {
            WaveValue wave = new WaveValue("");
            wave.HeadType = 0x12;
            wave.HeadPos = 0x01;
            wave.TemperatureControlType = 0x40;
            wave.DotDescribe[9] = 0x20;
            wave.WaveData[1023] = 0x08;
            // A second call must give the same result, so the check byte itself is left out of the
            // XOR; if it were folded in, the second call would cancel the first.
            wave.RefreshCheckValue();
            wave.RefreshCheckValue();

            // Worked example: 0x12 ^ 0x01 = 0x13, then ^ 0x40 = 0x53, ^ 0x20 = 0x73 and ^ 0x08 =
            // 0x7B; every other byte is zero and drops out.
            Assert.Equal(0x12 ^ 0x01 ^ 0x40 ^ 0x20 ^ 0x08, wave.CheckValue);
            byte[] bytes = ToNative(wave);
            // The check byte is the struct's last native byte, index 1251 of 1252.
            Assert.Equal(wave.CheckValue, bytes[1251]);
            // Setting the TemperatureControlType property must write through to the marshalled
            // field temperatureControlType.
            Assert.Equal(0x40, bytes[(int)Marshal.OffsetOf(typeof(WaveValue), "temperatureControlType")]);

            WaveInfoEdit edit = new WaveInfoEdit("");
            edit.WaveDataList[19].HeadType = 0x12;
            edit.WaveDataList[19].RefreshCheckValue();
            // 25040 bytes is exactly 20 inline WaveValue entries of 1252 bytes, so the check byte
            // of entry 19 is the last byte of the whole struct; with only HeadType set, that byte
            // is 0x12.
            Assert.Equal(0x12, ToNative(edit)[25039]);
        }
    }
}
