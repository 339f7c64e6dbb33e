/*
 * One axis move request: axis name, move kind and value. The value is 0.0 when it is left out.
 */
namespace ObriRa.Common
{
    public struct MoveInfo
    {
        public string axisName;

        public MoveType type;

        public double MoveValue;

        public MoveInfo(string name, MoveType moveType, double pos = 0.0)
        {
            axisName = name;
            type = moveType;
            MoveValue = pos;
        }
    }
}
