using System.Windows.Forms;

namespace WinJalridorLib
{
    /// <summary>
    /// An integer box; Valor is its value.
    /// </summary>
    public class EInt : NumericUpDown
    {
        public EInt()
        {
            Maximum = int.MaxValue;
        }

        public int Valor
        {
            get { return (int)Value; }
            set { Value = value; }
        }
    }
}
