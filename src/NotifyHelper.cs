/*
 * Shared change-notification base: view models call CallBack from their setters so bound views
 * refresh, and MEF exports the class under the contract name NotifyHelper.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace ObriRa.Common
{
    /// <summary>
    /// 通知按钮页面显示类 刷新页面显示
    /// </summary>
    [Export("NotifyHelper",typeof(NotifyHelper))]
    public class NotifyHelper:INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// When no name is passed, the caller's member name is used, which inside a property setter
        /// is the property's name.
        /// </summary>
        public void CallBack([System.Runtime.CompilerServices.CallerMemberName] string propertyName="")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
