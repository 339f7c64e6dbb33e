/*
 * Writes and reads INI files through IniFile and checks the resulting text. Section and key names
 * match regardless of case, a default asked for on a missing or empty key is written back to the
 * file, and each removal takes only the key or section it names.
 */
using System;
using System.IO;
using Xunit;

namespace ObriRa.Common.Tests
{
    /// <summary>
    /// Job 5: INI settings through IniFile and kernel32's profile calls.
    /// </summary>
    public class IniFileTests
    {
        [Fact]
        public void Settings_AreWrittenAndReadBack_WhateverTheNamesCase()
        {
            string name = "settings-" + Guid.NewGuid().ToString("N") + ".ini";
            IniFile ini = new IniFile(name);
            ini.SetInt("Motor", "Speed", 42);
            ini.SetString("Motor", "Axis", "X");
            ini.SetString("Lamp", "Power", "80");
            // The differently cased section and key overwrite Motor/Speed instead of adding a
            // second entry.
            ini.SetInt("motor", "SPEED", 43);

            IniFile again = new IniFile(name);
            Assert.Equal(43, again.GetInt("MOTOR", "speed"));
            Assert.Equal("X", again.GetString("Motor", "Axis"));
            Assert.Equal(80, again.GetInt("Lamp", "Power"));
            // Axis holds "X", which is not a number, so GetInt returns 0 rather than the default
            // 7.
            Assert.Equal(0, again.GetInt("Motor", "Axis", 7));
            // Five lines, two section headers and three keys, show that nothing was duplicated;
            // the relative name is resolved against the current folder.
            Assert.Equal(5, File.ReadAllLines(name).Length);
        }

        [Fact]
        public void MissingKeys_WriteTheirDefaultBack()
        {
            // A path holding ':' is taken as absolute.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "C:")).FullName;
            IniFile ini = new IniFile(folder + "\\defaults.ini");

            Assert.Equal(5, ini.GetInt("Print", "Pass", 5));
            Assert.Equal("C", ini.GetString("Print", "Color", "C"));
            ini.SetString("Print", "Empty", "");
            // An empty stored value counts as missing, so GetString writes "W" over it and returns
            // it.
            Assert.Equal("W", ini.GetString("Print", "Empty", "W"));

            // Defaults are written in the order they were asked for, each under the single [Print]
            // section.
            Assert.Equal(new[] { "[Print]", "Pass=5", "Color=C", "Empty=W" }, File.ReadAllLines(Path.Combine(folder, "defaults.ini")));
        }

        [Fact]
        public void RemoveKeyAndRemoveSection_TakeOnlyWhatTheyName()
        {
            string name = "remove-" + Guid.NewGuid().ToString("N") + ".ini";
            IniFile ini = new IniFile(name);
            ini.SetInt("A", "One", 1);
            ini.SetInt("A", "Two", 2);
            ini.SetInt("B", "Three", 3);
            ini.SetInt("C", "Four", 4);

            // RemoveKey matches "one" to One and RemoveSection matches "b" to B; removing from the
            // missing section Z changes nothing.
            ini.RemoveKey("A", "one");
            ini.RemoveSection("b");
            ini.RemoveKey("Z", "None");

            Assert.Equal(new[] { "[A]", "Two=2", "[C]", "Four=4" }, File.ReadAllLines(name));
        }
    }
}
