// Stand-in for Infragistics' UltraProgressBar: a WinForms ProgressBar (Minimum, Maximum, Value).
namespace Infragistics.Win.UltraWinProgressBar
{
    public class UltraProgressBar : System.Windows.Forms.ProgressBar
    {
    }
}
