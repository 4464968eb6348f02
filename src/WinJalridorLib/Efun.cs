/*
 * Static helpers for modal message boxes built in code, left-padding of text, and string
 * encryption. The alert overloads and MsgBox all end in the two-button AlertB, which builds a
 * form, shows it modally and converts the result to 1 or 2. EncryptData and DecryptData both build
 * their cipher through Algoritmo, so text only decrypts with the same chave it was encrypted with.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace WinJalridorLib
{
    public static class Efun
    {
        #region Alertas
        /// <summary>
        /// Modal message with one button; returns 1 when it is pressed.
        /// </summary>
        public static int AlertB(string msg, string titulo, string tipo, string botao1, Color? cor1, Color? cor2)
        {
            // A null botao2 leaves the form with a single button.
            return AlertB(msg, titulo, tipo, botao1, null, cor1, cor2);
        }

        /// <summary>
        /// Modal message; tipo is "ask", "info", "warn" or "error", and the tags &lt;br&gt; and
        /// &lt;/br&gt; are line breaks. cor1 and cor2 are the text and back colours. Returns 1 for the
        /// first button and 2 for the second (also when the window is closed).
        /// </summary>
        public static int AlertB(string msg, string titulo, string tipo, string botao1, string botao2, Color? cor1, Color? cor2)
        {
            using (Form frm = new Form())
            {
                frm.Text = titulo;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ShowInTaskbar = false;
                frm.AutoSize = true;
                frm.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                frm.Padding = new Padding(10);
                if (cor2.HasValue)
                    frm.BackColor = cor2.Value;

                PictureBox icone = new PictureBox();
                icone.Size = new Size(32, 32);
                icone.Location = new Point(10, 10);
                // Icone maps tipo to a system icon; the icon is converted to a bitmap for the
                // picture box.
                icone.Image = Icone(tipo).ToBitmap();
                frm.Controls.Add(icone);

                Label texto = new Label();
                texto.AutoSize = true;
                // A height of 0 means no height limit, so text wraps at 480 pixels wide and grows
                // downwards.
                texto.MaximumSize = new Size(480, 0);
                texto.Location = new Point(52, 10);
                // "</br>" is dropped, while "<br/>" and "<br>" become line breaks, so
                // "a<br>b</br>" shows "a" and "b" on two lines.
                texto.Text = msg.Replace("</br>", "").Replace("<br/>", Environment.NewLine).Replace("<br>", Environment.NewLine);
                if (cor1.HasValue)
                    texto.ForeColor = cor1.Value;
                frm.Controls.Add(texto);

                FlowLayoutPanel botoes = new FlowLayoutPanel();
                botoes.AutoSize = true;
                // Buttons go 20 pixels below whichever is taller, the text or the 32-pixel icon.
                // For example, a 50-pixel label puts them at y = 70.
                botoes.Location = new Point(52, Math.Max(texto.PreferredSize.Height, 32) + 20);
                Button b1 = new Button();
                b1.Text = botao1;
                b1.DialogResult = DialogResult.OK;
                botoes.Controls.Add(b1);
                frm.AcceptButton = b1;
                frm.CancelButton = b1;
                if (botao2 != null)
                {
                    Button b2 = new Button();
                    b2.Text = botao2;
                    b2.DialogResult = DialogResult.Cancel;
                    botoes.Controls.Add(b2);
                    frm.CancelButton = b2;
                }
                frm.Controls.Add(botoes);

                // Any result other than OK, including closing the window with its close box, gives
                // 2.
                return frm.ShowDialog() == DialogResult.OK ? 1 : 2;
            }
        }

        public static int MsgBox(string msg, string titulo, string tipo)
        {
            return AlertB(msg, titulo, tipo, "OK", null, null);
        }

        private static Icon Icone(string tipo)
        {
            // Any other tipo, including "info", falls back to the information icon.
            switch (tipo)
            {
                case "ask": return SystemIcons.Question;
                case "warn": return SystemIcons.Warning;
                case "error": return SystemIcons.Error;
                default: return SystemIcons.Information;
            }
        }
        #endregion

        #region Texto
        /// <summary>
        /// Left-pads valor with car up to tamanho characters: Zerar("7", 3, "0") gives "007".
        /// </summary>
        public static string Zerar(string valor, int tamanho, string car)
        {
            // Only the first character of car is used. A valor already longer than tamanho comes
            // back unchanged, so Zerar("1234", 3, "0") gives "1234".
            return valor.PadLeft(tamanho, car[0]);
        }
        #endregion

        #region Encriptacao
        /// <summary>
        /// Encrypts texto with a key derived from chave; the result is Base64 text.
        /// </summary>
        public static string EncryptData(string texto, string chave)
        {
            using (TripleDES des = Algoritmo(chave))
            {
                byte[] dados = Encoding.UTF8.GetBytes(texto);
                // PKCS7 pads the data to a whole number of 8-byte blocks. For example, 5 UTF-8
                // bytes become 8 bytes, which encode as 12 Base64 characters.
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(dados, 0, dados.Length));
            }
        }

        /// <summary>
        /// Reverses EncryptData with the same chave.
        /// </summary>
        public static string DecryptData(string texto, string chave)
        {
            using (TripleDES des = Algoritmo(chave))
            {
                byte[] dados = Convert.FromBase64String(texto);
                // Text that is not valid Base64 throws FormatException before any decryption is
                // tried.
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(dados, 0, dados.Length));
            }
        }

        private static TripleDES Algoritmo(string chave)
        {
            TripleDES des = TripleDES.Create();
            using (MD5 md5 = MD5.Create())
                des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(chave));
            // ECB uses no IV, so encryption and decryption agree without storing one, and the same
            // text and chave always give the same output.
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }
        #endregion
    }
}
