/*
 * Bindable log entry made of string fields describing a logged error and its remedy. Each setter
 * stores the value and then raises PropertyChanged with the property name as a literal, so a bound
 * view updates after any edit.
 */
namespace ObriRa.Common
{
    /// <summary>
    /// 系统日志信息
    /// </summary>
    public class SystemLogInfo:NotifyHelper
    {
        private string dateStr;
        /// <summary>
        /// 日期
        /// </summary>
        public string DateStr
        {
            get
            {
                return dateStr;
            }
            set
            {
                // The field is written before CallBack, so handlers reading DateStr already see
                // the new value.
                dateStr = value;
                // A literal name means renaming the property also needs this string changed, or
                // bindings stop refreshing.
                CallBack("DateStr");
            }
        }
        private string code;
        /// <summary>
        /// 代号
        /// </summary>
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
                // The event fires on every set, even when the value is unchanged.
                CallBack("Code");
            }
        }
        private string level;
        /// <summary>
        /// 等级
        /// </summary>
        public string Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
                // Level is free text; any string, including null, is stored and notified.
                CallBack("Level");
            }
        }
        private string errType;
        /// <summary>
        /// 错误类型
        /// </summary>
        public string ErrType
        {
            get
            {
                return errType;
            }
            set
            {
                errType = value;
                CallBack("ErrType");
            }
        }
        private string content;
        /// <summary>
        /// 错误详情
        /// </summary>
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
                // Content and Solution are plain strings with no length limit or check here.
                CallBack("Content");
            }
        }
        private string solution;
        /// <summary>
        /// 解决方案
        /// </summary>
        public string Solution
        {
            get
            {
                return solution;
            }
            set
            {
                solution = value;
                CallBack("Solution");
            }
        }
    }
}
