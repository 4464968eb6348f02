// Stand-in for the Infragistics.Win enums that the designer sets (Infragistics is not served here).
namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum TextPlacement { LeftOfImage, RightOfImage, BelowImage, AboveImage }
}
