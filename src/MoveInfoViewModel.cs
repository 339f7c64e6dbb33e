/*
 * A bindable copy of the six axis positions from MOVE_INFO. Each setter stores the value and calls
 * CallBack with its property name. Send_X calls it on every assignment; the other five call it
 * only when the value changes.
 */
namespace ObriRa.Common
{
    public class MoveInfoViewModel : NotifyHelper
    {
        private int _send_X;
        public int Send_X
        {
            get { return _send_X; }
            // Unlike the other five setters, this one has no equality check, so assigning the same
            // value still calls CallBack.
            set
            {
                _send_X = value;
                CallBack("Send_X");
            }
        }

        private int _feedback_X;
        public int Feedback_X
        {
            get { return _feedback_X; }
            set
            {
                if (_feedback_X != value)
                {
                    _feedback_X = value;
                    CallBack("Feedback_X");
                }
            }
        }

        private int _send_Y;
        public int Send_Y
        {
            get { return _send_Y; }
            set
            {
                if (_send_Y != value)
                {
                    _send_Y = value;
                    CallBack("Send_Y");
                }
            }
        }

        private int _feedback_Y;
        public int Feedback_Y
        {
            get { return _feedback_Y; }
            set
            {
                if (_feedback_Y != value)
                {
                    _feedback_Y = value;
                    CallBack("Feedback_Y");
                }
            }
        }
        private int _send_Z;
        /// <summary>
        /// 单位 umm
        /// </summary>
        public int Send_Z
        {
            get { return _send_Z; }
            set
            {
                if (_send_Z != value)
                {
                    _send_Z = value;
                    CallBack("Send_Z");
                }
            }
        }

        private int _feedback_Z;
        public int Feedback_Z
        {
            get { return _feedback_Z; }
            set
            {
                if (_feedback_Z != value)
                {
                    _feedback_Z = value;
                    CallBack("Feedback_Z");
                }
            }
        }

        /// <summary>
        /// Copies all six values as they are, without filtering, including any -1 markers. The
        /// three Send values are set before the Feedback values, and each changed one reports
        /// separately.
        /// </summary>
        public void SetValue(MOVE_INFO info)
        {
            this.Send_X = info.Send_X;
            this.Send_Y = info.Send_Y;
            this.Send_Z = info.Send_Z;
            this.Feedback_X = info.Feedback_X;
            this.Feedback_Y = info.Feedback_Y;
            this.Feedback_Z = info.Feedback_Z;
        }
    }
}
