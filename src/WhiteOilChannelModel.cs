/*
 * Bindable description of one ink channel: display text, index, and whether it carries white or
 * oil. Each setter stores the value, then raises PropertyChanged with the property name as a
 * literal.
 */
namespace ObriRa.Common
{
    /// <summary>
    /// 墨盒通道添加模型
    /// </summary>
    public class WhiteOilChannelModel : NotifyHelper
    {
        string channelStr;
        /// <summary>
        /// 通道字符串 白1
        /// </summary>
        public string ChannelStr
        {
            get => channelStr;
            set
            {
                // ChannelStr is display text only; nothing here ties it to ChannelIndex.
                channelStr = value;
                CallBack("ChannelStr");
            }
        }
        int channelIndex;
        /// <summary>
        /// 通道索引
        /// </summary>
        public int ChannelIndex
        {
            get => channelIndex;
            set
            {
                // ChannelIndex is stored as given, with no range check.
                channelIndex = value;
                CallBack("ChannelIndex");
            }
        }
        bool isWhiteChannel;
        /// <summary>
        /// 是否是白色
        /// </summary>
        public bool IsWhiteChannel
        {
            get => isWhiteChannel;
            set
            {
                // IsWhiteChannel and IsOilChannel are separate flags; nothing here stops both
                // being true or both false.
                isWhiteChannel = value;
                CallBack("IsWhiteChannel");
            }
        }
        bool isOilChannel;
        /// <summary>
        /// 是否是油墨
        /// </summary>
        public bool IsOilChannel
        {
            get => isOilChannel;
            set
            {
                isOilChannel = value;
                CallBack("IsOilChannel");
            }
        }
    }
}
