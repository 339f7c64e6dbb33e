/*
 * Declares delegate types that set the parameter lists for callbacks. Each one is only a
 * signature: it holds no state and runs no code. Several take ref parameters, so a handler can
 * write a value back into the caller's variable instead of only receiving a copy.
 */
using System.Text;
namespace ObriRa.Common
{
    /// <summary>
    /// process is passed by ref, so a handler can change the caller's counter and the caller sees
    /// the new value once the call returns. strErr is passed by value.
    /// </summary>
    public delegate void UpdataProjectDelegate(ref int process,string strErr);

    public delegate void ArmProfileDelegate();

    public delegate void ProfileUpdateDelegate();

    public delegate void ConnectedDelegate();

    public delegate void StartCountPrtTimeDelegate();

    public delegate void FinishCountPrtTimeDelegate();

    public delegate void ErrorOccurredDelegate(string dateStr,string errCode);

    public delegate void UpgradeProfileDelegate();

    public delegate void SwitchTemperatureViewDelegate();

    public delegate void SwitchWorkingViewDelegate();

    public delegate void SwitchAdvanceViewDelegate();

    public delegate void AutoMeasureXDeleage();

    /// <summary>
    /// Generic over the payload, so one declaration serves any T. Each closed form, such as
    /// NozzleInfoUpdataDelegate&lt;int&gt;, is a separate delegate type.
    /// </summary>
    public delegate void NozzleInfoUpdataDelegate<T>(T obj);

    /// <summary>
    /// print_Info is passed by ref, so a handler can edit the caller's PRINT_INFO in place while
    /// isSpotColorEdited arrives as a plain flag.
    /// </summary>
    public delegate void PrintInfoDelegate(ref PRINT_INFO print_Info,bool isSpotColorEdited);

    public delegate void AttributeChangeDelegate<T>(T oldAttr,T newAttr);

    /// <summary>
    /// Receives a StringBuilder reference, so a handler can append to or edit the caller's text
    /// rather than return a new string.
    /// </summary>
    public delegate void StatusInfoCallBack(StringBuilder state);

    public delegate void PrintSelectedPrnDelegate();

    public delegate void PrintCalibrationDelegate(ref PRINT_INFO print_Info);

    public delegate void UpgradeChannelColorDelegate(int[]colorArr);

    public delegate void SpeedSwitchDelegate();

    public delegate void SetCDKeyFinishedDelegate();

    public delegate void GetSpotColorParamsDelegate(ref PRINT_INFO print_Info);

    /// <summary>
    /// Unlike Action&lt;T&gt;, passes the argument by ref and returns bool, so one handler can
    /// change the caller's value and also report a result.
    /// </summary>
    public delegate bool RefAction<T>(ref T t);

    public delegate void RealFeedPassValueUpdata(float value);

    public delegate void RealDirectionValueUpdata(int value);

    public delegate void MoveToSettingPageDelegate();

    public delegate void PrintStartDelegate();

    public delegate void PrintComplitedDelegate();

    /// <summary>
    /// The float is passed by ref, so the handler reads and may overwrite the caller's variable.
    /// </summary>
    public delegate void PrintProcessDelegate(ref float process);

    public delegate void MoveToNozzleCleanPageDelegate();

    public delegate void AddNetPrintTaskDelegate(string filePath); 

    public delegate void MoveToAboutLogViewDelegate();

    public delegate void NetPrintTaskComplitedDelegate(bool isDeleteCahce);

    public delegate void PrintPredictedValueCallBack(ref float value);

    public delegate void PrintRealMeterCallBack(ref float value);

    public delegate void DownloadParamFromFileDelegate();

    public delegate void SwitchTempAlarmDelegate(bool isAlarm);

    public delegate void StopPrintTaskDelegate();

    public delegate void PrintHeadWavePackUpdate();

    public delegate void StartPrintRipingPrnDelegate();

    public delegate void PrnRipFinishedDelegate();

    public delegate void ZAxisMoveFinishedDelegate(string errCode);
}
