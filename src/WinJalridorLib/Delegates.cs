/*
 * Declares delegate signatures for grid event handlers, passing the sender plus either mouse
 * details or a DataRow.
 */
namespace WinJalridorLib
{
    #region Grid mouse up delegates
    public delegate void GridMouseUpEventHandler(object source, System.Windows.Forms.MouseEventArgs e);
    #endregion

    #region Grid row selection click delegates
    public delegate void GridRowSelClickEventHandler(object source, System.Data.DataRow row);
    #endregion
}
