// Stand-in for the CSkin skin library (CSkin.dll, namespace CCWin), which can't be had here:
// the enums that the program's designers name, with only the values they use.
using System;

namespace CCWin.SkinClass
{
    public enum ControlState
    {
        Normal
    }

    [Flags]
    public enum RoundStyle
    {
        LeftTop = 1,
        RightTop = 2,
        LeftBottom = 4,
        RightBottom = 8,
        All = LeftTop | RightTop | LeftBottom | RightBottom
    }
}

namespace CCWin.SkinControl
{
    public enum DrawStyle
    {
        Img
    }
}
