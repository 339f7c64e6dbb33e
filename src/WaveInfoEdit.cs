using System.Runtime.InteropServices;

namespace ObriRa.Common
{
    /// <summary>
    /// 传出波形给出SDK
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct WaveInfoEdit
    {
        /// <summary>
        /// Twenty WaveValue records of 1252 bytes each with Pack = 1, 25040 bytes in all. The array
        /// must hold exactly 20.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public WaveValue[] WaveDataList;
        /// <summary>
        /// Each slot gets a new WaveValue so every array exists at its declared length.
        /// </summary>
        public WaveInfoEdit(string s="")
        {
            WaveDataList = new WaveValue[20];
            for (int i = 0; i < WaveDataList.Length; i++)
            {
                WaveDataList[i] = new WaveValue(s);
            }
        }
    }
    /// <summary>
    /// 波形
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct WaveValue
    {
        /// <summary>
        /// 头类型
        /// </summary>
        public byte HeadType;
        /// <summary>
        /// 头上下位置 0上1下
        /// </summary>
        public byte HeadPos;
        /// <summary>
        /// 头类行数
        /// </summary>
        public byte HeadHoleColumns;
        /// <summary>
        /// 头列数
        /// </summary>
        public byte HeadHoleRows;
        /// <summary>
        /// 喷头类型1 喷弯3
        /// </summary>
        public byte WaveNumber;
        /// <summary>
        /// 配置字
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] ConfigurationWord;
        /// <summary>
        /// 波形周期
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] DotContinueTime;

        /// <summary>
        /// 波形微调
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] WaveAdjuest;
        /// <summary>
        /// 波形版本
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] WaveVersion;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] TemperatureRepair;
        /// <summary>
        /// Reserved bytes are part of the checksum too, so any non-zero reserved byte changes
        /// CheckValue.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Reserve;
        /// <summary>
        /// 波形长度
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] WaveDataLength;

        /// <summary>
        /// H64中代表macroId;H240 :0: 没有温度映射功能, 1: 有温度 映射功能, 映射[0-255],2: 有温度映射功能映射[0-127]
        /// </summary>
        public byte TemperatureToMap;

        /// <summary>
        /// 高头温压传感器参数
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] TemperaturePressureData;
        /// <summary>
        /// 温度控制类型
        /// </summary>
        byte temperatureControlType;
        /// <summary>
        /// The private field temperatureControlType is what gets marshaled, between
        /// TemperaturePressureData and DotDescribe; the property only wraps it.
        /// </summary>
        public byte TemperatureControlType { get => temperatureControlType; set => temperatureControlType = value; }
        /// <summary>
        /// 描述头数据
        /// 0~7:头列数,8~15:头类型,16~17:对应上下偏移位置
        /// 18:对应位置是否有头(0:无头，1：有头),19:喷头类型(1:喷弯,3:H142,4:H150),20:谓问题,21~22:4736喷头,23:H2420,24~25:头列数
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] DotDescribe;
        /// <summary>
        /// 波形数据
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] WaveData;
        /// <summary>
        /// 校验位
        /// </summary>
        public byte CheckValue;

        /// <summary>
        /// Each array is sized to its SizeConst. With Pack = 1 the record totals 1252 bytes, with
        /// CheckValue as the last byte.
        /// </summary>
        public WaveValue(string s="")
        {
            this.HeadType = 0;
            this.HeadPos = 0;
            this.HeadHoleColumns = 0;
            this.HeadHoleRows = 0;
            this.WaveNumber = 0;
            this.ConfigurationWord = new byte[64];
            this.DotContinueTime = new byte[20];
            this.WaveAdjuest = new byte[20];
            this.WaveVersion = new byte[4];
            this.TemperatureRepair = new byte[10];
            this.Reserve = new byte[10];
            this.WaveDataLength = new byte[2];
            this.TemperatureToMap = 0;
            this.TemperaturePressureData = new byte[80];
            this.temperatureControlType = 0;
            this.DotDescribe = new byte[10];
            this.WaveData = new byte[1024];
            this.CheckValue = 0;
        }

         /// <summary>
        /// 计算波形校验值
        /// </summary>
        public void RefreshCheckValue()
        {
            // XOR of the fields alone; XOR order does not matter: HeadType 0x12 and HeadPos 0x01
            // give 0x13.
            CheckValue = 0;
            CheckValue ^= HeadType;
            CheckValue ^= HeadPos;
            CheckValue ^= HeadHoleColumns;
            CheckValue ^= HeadHoleRows;
            CheckValue ^= WaveNumber;

            foreach (byte item in ConfigurationWord)
            {
                CheckValue ^= item;
            }
            foreach (byte item in DotContinueTime)
            {
                CheckValue ^= item;
            }
            foreach (byte item in WaveAdjuest)
            {
                CheckValue ^= item;
            }
            foreach (byte item in WaveVersion)
            {
                CheckValue ^= item;
            }
            foreach (byte item in TemperatureRepair)
            {
                CheckValue ^= item;
            }
            foreach (byte item in Reserve)
            {
                CheckValue ^= item;
            }
            foreach (byte item in WaveDataLength)
            {
                CheckValue ^= item;
            }
            CheckValue ^= TemperatureToMap;
            foreach (byte item in TemperaturePressureData)
            {
                CheckValue ^= item;
            }
            // This reads the private field temperatureControlType, the same byte that is marshaled.
            CheckValue ^= TemperatureControlType;
            foreach (byte item in DotDescribe)
            {
                CheckValue ^= item;
            }
            // All 1024 WaveData bytes are included, whatever WaveDataLength holds.
            foreach (byte item in WaveData)
            {
                CheckValue ^= item;
            }
            
        }
    }
}
