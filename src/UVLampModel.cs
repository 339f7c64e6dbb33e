/*
 * Bindable settings for one UV lamp: its number, an enable for each print direction, an overall
 * enable and three offsets. Each setter stores the value, then notifies with the property name as
 * a literal. The two direction enables and the three offsets match UVLAMPINFO fields by name and
 * type.
 */
namespace ObriRa.Common
{
    public class UVLampModel:NotifyHelper
    {
        int lampNo;
        /// <summary>
        /// Uv对类型
        /// </summary>
        public int LampNo 
        {
            get => lampNo;
            set
            {
                lampNo = value;
                // LampNo is stored as given, with no range check.
                CallBack("LampNo");
            }
        }
        bool forwardEnable;
        /// <summary>
        /// 正向
        /// </summary>
        public bool ForwardEnable 
        {
            get => forwardEnable;
            set
            {
                forwardEnable = value;
                CallBack("ForwardEnable");
            }
        }
        bool backwardEnable;
        /// <summary>
        /// 反向
        /// </summary>
        public bool BackWardEnable
        {
            get => backwardEnable;
            set
            {
                backwardEnable = value;
                // The notified name keeps the capital W of BackWardEnable, and binding paths must
                // spell it the same way.
                CallBack("BackWardEnable");
            }
        }
        bool lampEnable;
        public bool LampEnable 
        {
            get => lampEnable;
            set
            {
                lampEnable = value;
                // LampEnable is independent of the two direction flags; setting it changes neither
                // of them.
                CallBack("LampEnable");
            }
        }
        float offsetPos;
        public float OffsetPos
        {
            get => offsetPos;
            set
            {
                // These offsets are float like their UVLAMPINFO counterparts, so values copy over
                // without conversion.
                offsetPos = value;
                CallBack("OffsetPos");
            }
        }
        float addOffsetPos_X;
        public float AddOffsetPos_X 
        {
            get => addOffsetPos_X;
            set
            {
                addOffsetPos_X = value;
                CallBack("AddOffsetPos_X");
            }
        }
        float addOffsetPos_Y;
        public float AddOffsetPos_Y
        {
            get => addOffsetPos_Y;
            set
            {
                addOffsetPos_Y = value;
                CallBack("AddOffsetPos_Y");
            }
        }
    }
}
