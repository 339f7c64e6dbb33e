/*
 * Subscribes to PropertyChanged on the bindable models and records the names they raise.
 * MoveInfoViewModel.SetValue copies six axis values from a MOVE_INFO. For each of the other
 * models, every writable property is set once on a fresh instance and must raise exactly its own
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Xunit;

namespace ObriRa.Common.Tests
{
    /// <summary>
    /// Job 8: the bindable models raise PropertyChanged under their properties' own names.
    /// </summary>
    public class ViewModelTests
    {
        static List<string> Record(INotifyPropertyChanged model)
        {
            List<string> names = new List<string>();
            // The handler keeps adding to the returned list for as long as the model lives, so
            // callers clear or replace it between checks.
            model.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            return names;
        }

        [Fact]
        public void MoveInfoViewModel_SetValue_CopiesTheDriverSnapshot()
        {
            MoveInfoViewModel model = new MoveInfoViewModel();
            List<string> names = Record(model);
            MOVE_INFO info = new MOVE_INFO("") { Send_X = 10, Feedback_X = 11, Send_Y = -1, Feedback_Y = 21, Send_Z = 30, Feedback_Z = 31 };

            model.SetValue(info);

            Assert.Equal(new object[] { 10, 11, -1, 21, 30, 31 }, new object[] { model.Send_X, model.Feedback_X, model.Send_Y, model.Feedback_Y, model.Send_Z, model.Feedback_Z });
            // Notifications come grouped: the three Send values first, then the three Feedback
            // values.
            Assert.Equal(new[] { "Send_X", "Send_Y", "Send_Z", "Feedback_X", "Feedback_Y", "Feedback_Z" }, names);

            // Only Send_X notifies again when the same snapshot arrives.
            names.Clear();
            model.SetValue(info);
            Assert.Equal(new[] { "Send_X" }, names);
        }

        [Theory]
        [InlineData(typeof(SystemLogInfo))]
        [InlineData(typeof(UVLampModel))]
        [InlineData(typeof(UVLampCoupleModel))]
        [InlineData(typeof(WhiteOilChannelModel))]
        [InlineData(typeof(DirectoryRecord))]
        public void EveryProperty_NotifiesUnderItsOwnName(Type type)
        {
            NotifyHelper model = (NotifyHelper)Activator.CreateInstance(type);
            foreach (PropertyInfo property in type.GetProperties())
            {
                // Read-only properties cannot be set, and Info is skipped because DirectoryInfo
                // has no parameterless constructor for Activator to call.
                if (!property.CanWrite || property.Name == "Info")
                {
                    continue;
                }
                List<string> names = Record(model);
                Type t = property.PropertyType;
                // Strings get "x", arrays a two-element array and other types a default instance,
                // which is enough to give each setter a valid value.
                property.SetValue(model, t == typeof(string) ? "x" : t.IsArray ? Array.CreateInstance(t.GetElementType(), 2) : Activator.CreateInstance(t));
                Assert.Equal(new[] { property.Name }, names);
                // A fresh model for each property keeps the previous handler's list from recording
                // the next property's change.
                model = (NotifyHelper)Activator.CreateInstance(type);
            }
        }

        [Fact]
        public void NotifyHelper_CallBack_NamesTheCaller()
        {
            NotifyHelper helper = new NotifyHelper();
            List<string> names = Record(helper);
            // Without an argument, CallBack raises the name of the member that called it, which
            // here is the test method itself.
            helper.CallBack();
            helper.CallBack("Explicit");
            Assert.Equal(new[] { "NotifyHelper_CallBack_NamesTheCaller", "Explicit" }, names);
        }

        [Fact]
        public void ConfigsKeyAttribute_TrimsItsKey()
        {
            Assert.Equal("Speed", new ConfigsKeyAttribute("  Speed ").Key);
            // A null key stays null instead of throwing on Trim.
            Assert.Null(new ConfigsKeyAttribute(null).Key);
        }
    }
}
