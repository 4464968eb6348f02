/*
 * Builds the configuration dialog in code: nine label and field pairs in rows 28 pixels apart. The
 * constructor fills the fields from MainMod's static fields. OK closes with DialogResult.OK and
 * Cancel with Cancel; the dialog itself writes nothing back to MainMod.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinJalridorLib;

namespace BraviZa
{
    /// <summary>
    /// The configuration dialog; shows the current values, and formMenu saves them on OK.
    /// </summary>
    public class formConfigura : Form
    {
        public ESel eselLingua;
        public EInt eintPort;
        public TextBox txtFolderVersaoInstalada;
        public TextBox txtFolderProximaVersao;
        public TextBox txtEnderecoDownload;
        public TextBox txtServer;
        public TextBox txtLogin;
        public TextBox txtPassword;
        public ESel eselHaspServiceVersion;
        /// <summary>
        /// Label i titles field i in the order of campos, and formConfigura_EN rewrites the texts
        /// by that index, so the two orders must stay in step.
        /// </summary>
        protected Label[] labels;
        protected Button butOK;
        protected Button butCancelar;

        /// <summary>
        /// InitializeComponent must run first, because it creates the controls that are filled
        /// here.
        /// </summary>
        public formConfigura()
        {
            InitializeComponent();
            MainMod.SetIcon(this);
            this.eintPort.Valor = MainMod.Port;
            this.txtFolderVersaoInstalada.Text = MainMod.FolderVersaoInstalada;
            this.txtFolderProximaVersao.Text = MainMod.FolderProximaVersao;
            this.txtEnderecoDownload.Text = MainMod.EnderecoDownloads;
            this.txtServer.Text = MainMod.SQLServer;
            this.txtLogin.Text = MainMod.SQLLogin;
            this.txtPassword.Text = MainMod.SQLPassword;
            this.eselHaspServiceVersion.Chave = MainMod.HaspServiceVersion;
            this.eselLingua.Chave = MainMod.lingua;
        }

        /// <summary>
        /// Row i puts its label at y = 15 + 28·i and its field at y = 12 + 28·i, so the last row (i
        /// = 8) lands at 239 and 236, above the buttons at 270.
        /// </summary>
        private void InitializeComponent()
        {
            this.eselLingua = new ESel();
            this.eintPort = new EInt();
            this.txtFolderVersaoInstalada = new TextBox();
            this.txtFolderProximaVersao = new TextBox();
            this.txtEnderecoDownload = new TextBox();
            this.txtServer = new TextBox();
            this.txtLogin = new TextBox();
            this.txtPassword = new TextBox();
            this.eselHaspServiceVersion = new ESel();
            this.butOK = new Button();
            this.butCancelar = new Button();
            this.txtPassword.PasswordChar = '*';
            this.eselLingua.AdicionaItem("PT", "Português");
            this.eselLingua.AdicionaItem("EN", "English");
            this.eselHaspServiceVersion.AdicionaItem(0, "Anterior ao Hasp Service 2");
            this.eselHaspServiceVersion.AdicionaItem(1, "Hasp Service 2");
            this.eselHaspServiceVersion.AdicionaItem(3, "Hasp Service 3");
            Control[] campos = { this.eselLingua, this.eintPort, this.txtFolderVersaoInstalada, this.txtFolderProximaVersao,
                                 this.txtEnderecoDownload, this.txtServer, this.txtLogin, this.txtPassword, this.eselHaspServiceVersion };
            string[] textos = { "Idioma :", "Porta :", "Pasta da versão instalada :", "Pasta da próxima versão :",
                                "Endereço de downloads :", "Servidor SQL de licenças :", "Login :", "Password :", "Versão do Hasp Service :" };
            this.labels = new Label[campos.Length];
            for (int i = 0; i < campos.Length; i++)
            {
                this.labels[i] = new Label();
                this.labels[i].Text = textos[i];
                this.labels[i].Location = new Point(12, 15 + i * 28);
                this.labels[i].Size = new Size(160, 20);
                campos[i].Location = new Point(175, 12 + i * 28);
                campos[i].Size = new Size(300, 20);
                this.Controls.Add(this.labels[i]);
                this.Controls.Add(campos[i]);
            }
            // 
            // butOK
            // 
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.FlatStyle = FlatStyle.Flat;
            this.butOK.Image = Properties.Resources.ok1;
            this.butOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.butOK.Location = new Point(319, 270);
            this.butOK.Name = "butOK";
            this.butOK.Size = new Size(75, 23);
            this.butOK.Text = "&OK";
            this.butOK.TextAlign = ContentAlignment.MiddleRight;
            // 
            // butCancelar
            // 
            this.butCancelar.DialogResult = DialogResult.Cancel;
            this.butCancelar.FlatStyle = FlatStyle.Flat;
            this.butCancelar.Image = Properties.Resources.cancelar1;
            this.butCancelar.ImageAlign = ContentAlignment.MiddleLeft;
            this.butCancelar.Location = new Point(400, 270);
            this.butCancelar.Name = "butCancelar";
            this.butCancelar.Size = new Size(75, 23);
            this.butCancelar.Text = "&Cancelar";
            this.butCancelar.TextAlign = ContentAlignment.MiddleRight;
            // 
            // formConfigura
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancelar;
            this.ClientSize = new Size(490, 305);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formConfigura";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Configurações";
        }
    }
}
