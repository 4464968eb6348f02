using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace WinJalridorLib
{
    /// <summary>
    /// A grid over a DataTable seen through a DataView. Row indexes are positions in the view, and
    /// column names are matched ignoring case. The first column is a 0/1 check box the user ticks.
    /// </summary>
    public class WinGrid : UserControl
    {
        private readonly UltraGrid grid = new UltraGrid();
        private readonly DataTable tabela = new DataTable("Tabela");
        private readonly DataView vista;
        private static readonly Bitmap SemImagem = new Bitmap(1, 1);

        public event GridMouseUpEventHandler onGridMouseUp;

        public WinGrid()
        {
            tabela.CaseSensitive = false;
            vista = new DataView(tabela);
            grid.Dock = DockStyle.Fill;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.BackgroundColor = SystemColors.Window;
            grid.BindingContext = new BindingContext();
            grid.DataSource = vista;
            // Uma linha sem imagem mostra a célula vazia.
            grid.CellFormatting += delegate(object s, DataGridViewCellFormattingEventArgs e)
            {
                if (e.Value == DBNull.Value && grid.Columns[e.ColumnIndex] is DataGridViewImageColumn)
                {
                    e.Value = SemImagem;
                    e.FormattingApplied = true;
                }
            };
            // Um clique na caixa da primeira coluna troca o seu valor entre 0 e 1.
            grid.CellClick += delegate(object s, DataGridViewCellEventArgs e)
            {
                if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                    AlteraConteudo(e.RowIndex, tabela.Columns[0].ColumnName, Convert.ToInt32(LeConteudo(e.RowIndex, tabela.Columns[0].ColumnName)) == 1 ? 0 : 1);
            };
            grid.MouseUp += delegate(object s, MouseEventArgs e)
            {
                if (onGridMouseUp != null)
                    onGridMouseUp(this, e);
            };
            Controls.Add(grid);
        }

        #region Propriedades do desenhador
        public ProgressBar BarraProgresso { get; set; }
        public string ConnectionString { get; set; }
        public bool ImagensNoTamanhoMinimo { get; set; }
        public bool MostraMenuContextoChecks { get; set; }
        public bool MostraMenuContextoImage { get; set; }
        public string SQLGroupBy { get; set; }
        public string SQLOrderBy { get; set; }
        public string TabelaNumRegisto { get; set; }
        public string TipoSQL { get; set; }

        public bool MultiSelect
        {
            get { return grid.MultiSelect; }
            set { grid.MultiSelect = value; }
        }
        #endregion

        #region Colunas
        /// <summary>
        /// Creates the column chave (of type tipo) the first time, and sets its caption and
        /// visibility every time. The first column is the check box; an Image column shows the image.
        /// </summary>
        public void DefineColuna(string chave, string titulo, Type tipo, bool visivel)
        {
            if (!tabela.Columns.Contains(chave))
            {
                tabela.Columns.Add(chave, tipo);
                DataGridViewColumn col;
                if (grid.Columns.Count == 0)
                    col = new DataGridViewCheckBoxColumn { TrueValue = 1, FalseValue = 0, Width = 30, ReadOnly = true };
                else if (tipo == typeof(Image))
                    col = new DataGridViewImageColumn { Width = 24 };
                else
                    col = new DataGridViewTextBoxColumn { ReadOnly = true };
                col.Name = chave;
                col.DataPropertyName = chave;
                grid.Columns.Add(col);
            }
            grid.Columns[chave].HeaderText = titulo;
            grid.Columns[chave].Visible = visivel;
        }
        #endregion

        #region Linhas
        public DataView View { get { return vista; } }
        public RowsCollection Rows { get { return grid.Rows; } }
        public UltraGrid GridBase { get { return grid; } }

        /// <summary>Adds a row with the values in column order.</summary>
        public void AdicionaLinha(params object[] valores)
        {
            DataRow r = tabela.NewRow();
            for (int i = 0; i < valores.Length; i++)
                r[i] = valores[i] ?? DBNull.Value;
            tabela.Rows.Add(r);
        }

        public object LeConteudo(int linha, string coluna)
        {
            return vista[linha][coluna];
        }

        public void AlteraConteudo(int linha, string coluna, object valor)
        {
            vista[linha][coluna] = valor ?? DBNull.Value;
        }

        public int Procura(string coluna, object valor)
        {
            return Procura(coluna, valor, 0);
        }

        /// <summary>
        /// The first index at or after inicio whose value in coluna equals valor, ignoring case;
        /// -1 when there is none.
        /// </summary>
        public int Procura(string coluna, object valor, int inicio)
        {
            for (int i = Math.Max(inicio, 0); i < vista.Count; i++)
            {
                if (string.Equals(vista[i][coluna].ToString(), Convert.ToString(valor), StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>Selects the row at linha; -1 selects nothing.</summary>
        public void SeleccionaLinha(int linha)
        {
            grid.ClearSelection();
            if (linha < 0 || linha >= grid.RowCount || grid.Rows[linha].Hidden)
                return;
            DataGridViewRow r = ((DataGridView)grid).Rows[linha];
            grid.CurrentCell = r.Cells[0];
            r.Selected = true;
        }

        private List<DataRow> Seleccionados()
        {
            List<DataRow> l = new List<DataRow>();
            foreach (DataGridViewRow r in grid.SelectedRows)
                l.Add(((DataRowView)r.DataBoundItem).Row);
            return l;
        }

        /// <summary>The selected row's DataRow, or null when none is selected.</summary>
        public DataRow RegistoSeleccionado
        {
            get
            {
                List<DataRow> l = Seleccionados();
                return l.Count == 0 ? null : l[0];
            }
        }

        /// <summary>The values of coluna over the selected rows.</summary>
        public object[] RegistosSeleccionados(string coluna)
        {
            return Seleccionados().ConvertAll(r => r[coluna]).ToArray();
        }

        public void EliminaLinhasSeleccionadas()
        {
            foreach (DataRow r in Seleccionados())
                tabela.Rows.Remove(r);
        }

        /// <summary>A DataSet with the two columns over all rows.</summary>
        public DataSet DuasColunasCompletas(string coluna1, string coluna2)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(tabela.DefaultView.ToTable(tabela.TableName, false, coluna1, coluna2));
            return ds;
        }

        public void LimpaTudo()
        {
            tabela.Rows.Clear();
        }
        #endregion

        #region Ordenacao e filtro
        public void Ordena(string coluna)
        {
            vista.Sort = coluna;
        }

        public void LimpaSortedColumns()
        {
            vista.Sort = "";
        }

        public void RefreshSort()
        {
            string s = vista.Sort;
            vista.Sort = "";
            vista.Sort = s;
        }

        public void Filtra(string filtro)
        {
            vista.RowFilter = filtro;
        }
        #endregion
    }
}
