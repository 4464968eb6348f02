// Stand-in for Infragistics' UltraGrid: a DataGridView bound to a DataView, whose rows keep the
// Hidden and Appearance.BackColor given to them across sorting and refreshes.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class Appearance
    {
        internal UltraGridRow Row;
        private Color corFundo = Color.Empty;

        public Color BackColor
        {
            get { return corFundo; }
            set
            {
                corFundo = value;
                int i = Row.Posicao();
                if (i >= 0 && i < Row.Grid.RowCount)
                    Row.Grid.InvalidateRow(i);
            }
        }
    }

    public class UltraGridRow
    {
        internal UltraGrid Grid;
        internal DataRow Linha;
        private bool escondida;

        internal UltraGridRow(UltraGrid grid, DataRow linha)
        {
            Grid = grid;
            Linha = linha;
            Appearance = new Appearance { Row = this };
        }

        public Appearance Appearance { get; private set; }

        public bool Hidden
        {
            get { return escondida; }
            set
            {
                escondida = value;
                Grid.AplicaVisibilidade(Posicao());
            }
        }

        internal int Posicao()
        {
            DataView vista = Grid.DataSource as DataView;
            for (int i = 0; vista != null && i < vista.Count; i++)
            {
                if (vista[i].Row == Linha)
                    return i;
            }
            return -1;
        }
    }

    public class RowsCollection
    {
        private readonly UltraGrid grid;

        internal RowsCollection(UltraGrid grid) { this.grid = grid; }

        public int Count
        {
            get
            {
                DataView vista = grid.DataSource as DataView;
                // Rows appear here only when DataSource is itself a DataView. With a DataTable or
                // DataSet bound, Count is 0 in this stub, while UltraGrid lists that source's
                // rows.
                return vista == null ? 0 : vista.Count;
            }
        }

        public UltraGridRow this[int index]
        {
            // The indexer casts DataSource to DataView, so any other bound source throws
            // InvalidCastException here, where UltraGrid would return the row.
            get { return grid.Linha(((DataView)grid.DataSource)[index].Row); }
        }
    }

    public class UltraGrid : DataGridView
    {
        private readonly Dictionary<DataRow, UltraGridRow> linhas = new Dictionary<DataRow, UltraGridRow>();

        public UltraGrid()
        {
            Rows = new RowsCollection(this);
        }

        public new RowsCollection Rows { get; private set; }

        internal UltraGridRow Linha(DataRow linha)
        {
            UltraGridRow r;
            if (!linhas.TryGetValue(linha, out r))
            {
                r = new UltraGridRow(this, linha);
                linhas[linha] = r;
            }
            return r;
        }

        internal void AplicaVisibilidade(int i)
        {
            if (i < 0 || i >= base.Rows.Count)
                return;
            bool visivel = !Rows[i].Hidden;
            if (base.Rows[i].Visible == visivel)
                return;
            // The row at the binding's position cannot be hidden: the position moves to another
            // visible row first, and with none left the row stays shown.
            CurrencyManager cm = (CurrencyManager)BindingContext[DataSource];
            for (int j = 0; !visivel && cm.Position == i && j < base.Rows.Count; j++)
            {
                if (j != i && base.Rows[j].Visible)
                    cm.Position = j;
            }
            if (!visivel && cm.Position == i)
                return;
            base.Rows[i].Visible = visivel;
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            foreach (DataRow r in new List<DataRow>(linhas.Keys))
            {
                if (r.RowState == DataRowState.Detached)
                    linhas.Remove(r);
            }
            for (int i = 0; i < base.Rows.Count; i++)
                AplicaVisibilidade(i);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            DataView vista = DataSource as DataView;
            UltraGridRow r;
            if (vista != null && e.RowIndex >= 0 && e.RowIndex < vista.Count
                && linhas.TryGetValue(vista[e.RowIndex].Row, out r) && !r.Appearance.BackColor.IsEmpty)
                e.CellStyle.BackColor = r.Appearance.BackColor;
        }
    }
}
