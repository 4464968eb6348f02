/*
 * Schedules a database update for one group: the user picks a day on the calendar, a half-hour
 * time and SQL Server connection details, and these are stored in the local SQL Server CE table
 * Agenda under the group's parent key. On load the form builds the time list, then fills the
 * controls from the group's existing row if there is one. On save it checks the input, tries a
 * real connection to the server's Master database, and then updates the row, inserting one when
 * nothing was updated. The dialog ends with OK only when the row was written.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinJalridorLib;

namespace BraviZa
{
    public class formAgendaActDB : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button butCancelar;
        private Button butGravar;
        private Label labelGrupo;
        private MonthCalendar monthData;
        private Label label2;
        private Label label3;
        private ComboBox comboHoras;
        public TextBox txtPassword;
        public TextBox txtLogin;
        public TextBox txtServer;
        private Label label8;
        private Label label7;
        private Label label6;
        private CheckBox chkWinAuth;

        /// <summary>
        /// Key of the Agenda row this form reads and writes, matched against the parent column. It
        /// is set once by the constructor.
        /// </summary>
        private string m_grupo="";

        /// <summary>
        /// Defaults to the moment the form is created, so the calendar shows today when the group
        /// has no stored row.
        /// </summary>
        private DateTime tempdataexec = DateTime.Now;

        public formAgendaActDB(string grupo)
        {
            InitializeComponent();
            MainMod.SetIcon(this);
            m_grupo = grupo;
            this.labelGrupo.Text = grupo;
        }

        private void formAgendaActDB_Load(object sender, EventArgs e)
        {
            // Must run before the row is read, so the combo already holds the 48 times that the
            // stored hora is matched against.
            CriaListaHoras();

            SqlCeConnection conn = new SqlCeConnection(MainMod.connLocal);
            conn.Open();

            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = conn;

            cmd.CommandText = "Select * from Agenda Where parent=@parent";
            cmd.Parameters.Add("@parent",SqlDbType.NChar,50).Value = m_grupo;

            // The reader, command and connection are all released in the finally block, even when
            // reading a column throws.
            SqlCeDataReader dr = cmd.ExecuteReader();
            try {
                // Only the first row for the group is used.
                if (dr.Read()) {
                    this.comboHoras.SelectedValue = dr["hora"].ToString().Trim();
                    this.comboHoras.Text = dr["hora"].ToString().Trim();
                    this.txtServer.Text = dr["Server"].ToString().Trim();
                    this.txtLogin.Text = dr["Login"].ToString().Trim();
                    this.txtPassword.Text = dr["password"].ToString().Trim();
                    // The winauth column holds the 0 or 1 written by butGravar_Click through
                    // Convert.ToInt32.
                    this.chkWinAuth.Checked = Convert.ToBoolean(dr["winauth"]);

                    // Joins the stored date text and time into one value. For example, a date
                    // saved as yyyy-MM-dd followed by "14:30" gives that day at 14:30.
                    tempdataexec = Convert.ToDateTime(string.Format("{0} {1}", dr["data"].ToString().Trim(),dr["hora"].ToString().Trim()) );
                }
            }
            finally {
                dr.Close();
                dr.Dispose();


                cmd.Dispose();
                conn.Close();
                conn.Dispose();
            }

            // Runs after the finally block, so it uses either the stored date or the default of
            // now.
            this.monthData.SelectionStart = tempdataexec;
        }

        private void butCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills the combo with 48 entries, starting at 00:00 and adding 30 minutes each time, so
        /// the last entry is 23:30. The fixed start date only supplies the time of day.
        /// </summary>
        private void CriaListaHoras() {

            this.comboHoras.Items.Clear();
            DateTime inicio = new DateTime(2000,1,1,0,0,0);
            for (int i = 0; i < 48; i++) {
                string val = string.Format("{0}:{1}",Efun.Zerar(inicio.Hour.ToString(), 2, "0"), Efun.Zerar(inicio.Minute.ToString(), 2, "0"));
                this.comboHoras.Items.Add(val);
                inicio = inicio.AddMinutes(30);
            }
            // Leaves a valid time selected even when the load finds no row.
            this.comboHoras.SelectedIndex = 0;
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form sees these keys before the focused
        /// control. Return moves to the next control and Escape to the previous one. Marking the
        /// key handled stops the control from processing it as well.
        /// </summary>
        private void formAgendaActDB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
                e.Handled = true;
            }
            else if (e.KeyChar == (char)Keys.Escape)
            {
                this.SelectNextControl(this.ActiveControl, false, true, true, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens and closes a connection to Master with the typed credentials. Any exception counts
        /// as failure, and the wait cursor is restored on both paths.
        /// </summary>
        private bool TestaConnection() {
            Cursor.Current = Cursors.WaitCursor;

            bool bOK = true;
            string conn1 = MainMod.get_connServer(this.txtServer.Text,"Master", this.txtLogin.Text, this.txtPassword.Text, this.chkWinAuth.Checked);
            try {
                SqlConnection cnn = new SqlConnection(conn1);
                cnn.Open();
                cnn.Close();
                cnn.Dispose(); 
            }
            catch{
                bOK = false;
            }

            Cursor.Current = Cursors.Default;
            return bOK;
        }

        private void butGravar_Click(object sender, EventArgs e)
        {
            // The checks run in order: server, then login, then a live connection. The first
            // failure moves focus and stops the save.
            if (this.txtServer.Text.Length == 0)
            {
                Efun.AlertB("Tem que definir o servidor!", "Atenção", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                this.txtServer.Focus();
                return;
            }
            // A login is required only without Windows authentication, and the password may be
            // left empty.
            if ((!this.chkWinAuth.Checked) && this.txtLogin.Text.Length == 0)
            {
                Efun.AlertB("Tem que definir o login!", "Atenção", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                this.txtLogin.Focus();
                return;
            }
            
            if (!this.TestaConnection()) {
                Efun.AlertB("Não foi possivel estabelecer uma ligação ao servidor<br></br>com os dados fornecidos!", "Atenção", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                return;            
            }
            DateTime novodata = Convert.ToDateTime(string.Format("{0} {1}", this.monthData.SelectionStart.ToString("yyyy-MM-dd"),this.comboHoras.Text));
            SqlCeConnection conn = new SqlCeConnection(MainMod.connLocal);
            conn.Open();

            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = conn;

            // The update runs first and reports how many rows it changed. Zero changed rows means
            // the group has no row yet.
            cmd.CommandText = "Update Agenda set data=@data,hora=@hora,server=@server,login=@login,password=@password,winauth=@winauth,executado=@executado Where parent=@parent";
            cmd.Parameters.Add("@parent",SqlDbType.NChar,50).Value = m_grupo;
            // The date is stored as yyyy-MM-dd text, which formAgendaActDB_Load later parses
            // together with hora.
            cmd.Parameters.Add("@data",SqlDbType.NChar,10).Value = this.monthData.SelectionStart.ToString("yyyy-MM-dd");
            cmd.Parameters.Add("@hora",SqlDbType.NChar,5).Value = this.comboHoras.Text;
            cmd.Parameters.Add("@server",SqlDbType.NChar,128).Value = this.txtServer.Text;
            cmd.Parameters.Add("@login",SqlDbType.NChar,128).Value = this.txtLogin.Text;
            cmd.Parameters.Add("@password",SqlDbType.NChar,128).Value = this.txtPassword.Text;
            cmd.Parameters.Add("@winauth",SqlDbType.NChar,128).Value = Convert.ToInt32(this.chkWinAuth.Checked);
            // Setting executado to 0 marks the saved schedule as not yet run.
            cmd.Parameters.Add("@executado", SqlDbType.SmallInt).Value = 0;
            bool gravado = true;
            try {
                int resp = cmd.ExecuteNonQuery();

                // The insert reuses the parameters already bound to the command. Only an insert
                // error is caught and reported. An exception from the update passes to the caller
                // after the finally block releases the connection.
                if (resp == 0) {
                    try {
                        cmd.CommandText = "Insert into Agenda (parent,data,hora,executado,server,login,password,winauth) values (@parent,@data,@hora,@executado,@server,@login,@password,@winauth)";
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception erro) { 
                        gravado = false;
                        Efun.AlertB(string.Format("Não foi possivel gravar a agenda!<br></br>{0}", erro.Message), "Atenção", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                    }
                }
            }
            finally {
                cmd.Dispose();
                conn.Close();
                conn.Dispose();
            }

            // The dialog closes with OK only here. On failure it stays open with the user's input
            // intact.
            if (gravado)
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// With Windows authentication checked, the login and password fields cannot be edited,
        /// although their text stays and is still saved.
        /// </summary>
        private void chkWinAuth_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.chkWinAuth.Checked)
            {
                this.txtLogin.Enabled = false;
                this.txtPassword.Enabled = false;
            }
            else { 
                this.txtLogin.Enabled = true;
                this.txtPassword.Enabled = true;            
            }
        }

        /// <summary>
        /// Shared by the three text boxes, so entering a box selects its whole text and typing
        /// replaces it.
        /// </summary>
        private void txtEnter(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;
            txt.SelectAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// butCancelar has DialogResult.Cancel and so closes a modal dialog by itself. butGravar
        /// has no DialogResult, so it closes the form only when its handler sets OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancelar = new Button();
            this.butGravar = new Button();
            this.labelGrupo = new Label();
            this.monthData = new MonthCalendar();
            this.label2 = new Label();
            this.label3 = new Label();
            this.comboHoras = new ComboBox();
            this.txtPassword = new TextBox();
            this.txtLogin = new TextBox();
            this.txtServer = new TextBox();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.chkWinAuth = new CheckBox();
            this.SuspendLayout();
            // 
            // butCancelar
            // 
            this.butCancelar.DialogResult = DialogResult.Cancel;
            this.butCancelar.FlatStyle = FlatStyle.Flat;
            this.butCancelar.Image = Properties.Resources.cancelar1;
            this.butCancelar.ImageAlign = ContentAlignment.MiddleLeft;
            this.butCancelar.Location = new Point(347, 325);
            this.butCancelar.Name = "butCancelar";
            this.butCancelar.Size = new Size(75, 23);
            this.butCancelar.TabIndex = 13;
            this.butCancelar.Text = "&Cancelar";
            this.butCancelar.TextAlign = ContentAlignment.MiddleRight;
            this.butCancelar.UseVisualStyleBackColor = true;
            this.butCancelar.Click += new EventHandler(this.butCancelar_Click);
            // 
            // butGravar
            // 
            this.butGravar.FlatStyle = FlatStyle.Flat;
            this.butGravar.Image = Properties.Resources.ok1;
            this.butGravar.ImageAlign = ContentAlignment.MiddleLeft;
            this.butGravar.Location = new Point(266, 325);
            this.butGravar.Name = "butGravar";
            this.butGravar.Size = new Size(75, 23);
            this.butGravar.TabIndex = 12;
            this.butGravar.Text = "&Gravar";
            this.butGravar.TextAlign = ContentAlignment.MiddleRight;
            this.butGravar.UseVisualStyleBackColor = true;
            this.butGravar.Click += new EventHandler(this.butGravar_Click);
            // 
            // labelGrupo
            // 
            this.labelGrupo.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelGrupo.Location = new Point(12, 9);
            this.labelGrupo.Name = "labelGrupo";
            this.labelGrupo.Size = new Size(417, 35);
            this.labelGrupo.TabIndex = 0;
            this.labelGrupo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // monthData
            // 
            this.monthData.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.monthData.Location = new Point(18, 99);
            this.monthData.MaxSelectionCount = 1;
            this.monthData.Name = "monthData";
            this.monthData.ShowToday = false;
            this.monthData.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(15, 56);
            this.label2.Name = "label2";
            this.label2.Size = new Size(194, 44);
            this.label2.TabIndex = 1;
            this.label2.Text = "Agendar a Actualização da base de dados para o dia:";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(18, 297);
            this.label3.Name = "label3";
            this.label3.Size = new Size(29, 16);
            this.label3.TabIndex = 3;
            this.label3.Text = "às :";
            // 
            // comboHoras
            // 
            this.comboHoras.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboHoras.FlatStyle = FlatStyle.Flat;
            this.comboHoras.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboHoras.FormattingEnabled = true;
            this.comboHoras.Location = new Point(57, 297);
            this.comboHoras.Name = "comboHoras";
            this.comboHoras.Size = new Size(64, 24);
            this.comboHoras.TabIndex = 4;
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = BorderStyle.FixedSingle;
            this.txtPassword.Location = new Point(266, 247);
            this.txtPassword.MaxLength = 250;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(156, 20);
            this.txtPassword.TabIndex = 11;
            this.txtPassword.Enter += new EventHandler(this.txtEnter);
            // 
            // txtLogin
            // 
            this.txtLogin.BorderStyle = BorderStyle.FixedSingle;
            this.txtLogin.Location = new Point(266, 199);
            this.txtLogin.MaxLength = 250;
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new Size(156, 20);
            this.txtLogin.TabIndex = 9;
            this.txtLogin.Enter += new EventHandler(this.txtEnter);
            // 
            // txtServer
            // 
            this.txtServer.BorderStyle = BorderStyle.FixedSingle;
            this.txtServer.Location = new Point(266, 151);
            this.txtServer.MaxLength = 250;
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new Size(156, 20);
            this.txtServer.TabIndex = 7;
            this.txtServer.Enter += new EventHandler(this.txtEnter);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new Point(268, 229);
            this.label8.Name = "label8";
            this.label8.Size = new Size(77, 17);
            this.label8.TabIndex = 10;
            this.label8.Text = "Password :";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(268, 181);
            this.label7.Name = "label7";
            this.label7.Size = new Size(51, 17);
            this.label7.TabIndex = 8;
            this.label7.Text = "Login :";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(268, 133);
            this.label6.Name = "label6";
            this.label6.Size = new Size(58, 17);
            this.label6.TabIndex = 6;
            this.label6.Text = "Server :";
            // 
            // chkWinAuth
            // 
            this.chkWinAuth.AutoSize = true;
            this.chkWinAuth.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkWinAuth.Location = new Point(266, 99);
            this.chkWinAuth.Name = "chkWinAuth";
            this.chkWinAuth.Size = new Size(163, 20);
            this.chkWinAuth.TabIndex = 5;
            this.chkWinAuth.Text = "Autenticação Windows";
            this.chkWinAuth.UseVisualStyleBackColor = true;
            this.chkWinAuth.CheckStateChanged += new EventHandler(this.chkWinAuth_CheckStateChanged);
            // 
            // formAgendaActDB
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(441, 360);
            this.Controls.Add(this.chkWinAuth);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboHoras);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.monthData);
            this.Controls.Add(this.labelGrupo);
            this.Controls.Add(this.butCancelar);
            this.Controls.Add(this.butGravar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formAgendaActDB";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Agenda de Actualização de Bases de Dados";
            this.Load += new EventHandler(this.formAgendaActDB_Load);
            this.KeyPress += new KeyPressEventHandler(this.formAgendaActDB_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
