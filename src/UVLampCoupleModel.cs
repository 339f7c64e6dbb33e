/*
 * Bindable pair of UV lamp models plus a lamp count.
 */
namespace ObriRa.Common
{
   public class UVLampCoupleModel:NotifyHelper
    {
        private int lampCount;
        public int LampCount
        {
            get => lampCount;

            set
            {
                lampCount = value;
                CallBack("LampCount");
            }
        }
        /// <summary>
        /// The array's two slots start null, so callers must fill both before reading them.
        /// </summary>
        private UVLampModel[] uVLampCouple = new UVLampModel[2];

        public UVLampModel[] UVLampCouple
        {
            get => uVLampCouple;
            // Replacing the whole array notifies, but assigning an element does not.
            set
            {
                uVLampCouple = value;
                CallBack("UVLampCouple");
            }
        }
    }
}
