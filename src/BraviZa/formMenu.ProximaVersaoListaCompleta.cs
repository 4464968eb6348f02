/*
 * Manages the "next version" and "full list" grids: it deletes listed files, copies checked
 * executables and their assembly zips into the installed-version folder, and downloads files
 * offered by the update web service. Changing tabs loads each grid only while it is still empty,
 * then refreshes the status-bar file count and asks the service for its latest versions.
 * CheckParaDownload compares dotted version strings for the licence check, the service reply and
 * the download filter. ActualizaVersaoLic fills the "licver" column, which butDisponibilizar_Click
 * reads when MainMod.HaspServiceVersion is 3. Downloads run one at a time through the shared
 * WebClient field dl, with progress shown in pg3, a label and the window title.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Drawing;

using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

using BraviZa.wsactualizacoes;

namespace BraviZa
{
    public partial class formMenu : Form
    {
        #region populacomdados

        /// <summary>
        /// Deletes from disk every file whose "fullname" value is in the grid's selected records,
        /// but only after the user confirms.
        /// </summary>
        private void butEliminarProximaVersao_Click(object sender, EventArgs e)
        {
            // An empty grid has nothing to delete, so no prompt is shown.
            if (gridProximaVersao.Rows.Count == 0)
                return;
            string msg = "";
            // Only "PT" and "EN" have texts. With any other language, msg stays empty and
            // resAlerta stays 0, so nothing is deleted.
            if (MainMod.lingua == "PT")
            {
                msg = "Confirma a eliminação do aplicativo seleccionado ?";
            }
            else if (MainMod.lingua == "EN")
            {
                msg = "Confirm deletion of selected record ?";
            }
            int resAlerta = 0;
            if (MainMod.lingua == "PT")
            {
                resAlerta = WinJalridorLib.Efun.AlertB(msg, "Eliminação", "ask", "Sim", "Não", null, null);
            }
            else if (MainMod.lingua == "EN")
            {
                resAlerta = WinJalridorLib.Efun.AlertB(msg, "Delete", "ask", "Yes", "No", null, null);
            }
            // The deletion runs only when AlertB returns 1, which is the first (Yes) button.
            if (resAlerta == 1)
            {
                //Executa a eliminacao.
                object[] reg = gridProximaVersao.RegistosSeleccionados("fullname");
                foreach (object o in reg)
                {
                    string ficheiro = o.ToString();
                    // Each file is deleted in its own try block. A failure shows that file's error
                    // and the loop goes on with the next one.
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        File.Delete(ficheiro);
                        Cursor.Current = Cursors.Default;
                    }
                    catch (Exception err)
                    {
                        // The cursor is reset here too, because a throw from File.Delete skips the
                        // reset on the success path.
                        Cursor.Current = Cursors.Default;
                        if (MainMod.lingua == "PT")
                        {
                            WinJalridorLib.Efun.AlertB(err.Message, "Eliminar", "error", "OK", null, null);
                        }
                        else if (MainMod.lingua == "EN")
                        {
                            WinJalridorLib.Efun.AlertB(err.Message, "Delete", "error", "OK", null, null);
                        }
                    }
                }
            }
        }

        #endregion 

        #region controlodastabs
        /// <summary>
        /// Loads a tab's grid only on its first visit, or while the grid is still empty. Tab 0
        /// holds the installed version, tab 1 the next version and tab 2 the full list.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            if (ultraTabControl1.SelectedTab.Index == 0)
            {
                if (gridVersaoInstalada.Rows.Count == 0)
                    LoadVersaoInstalada();
            }
            else if (ultraTabControl1.SelectedTab.Index == 1)
            {
                if (gridProximaVersao.Rows.Count == 0)
                {
                    // A nonzero result from LoadProximaVersao means some rows carry anomaly
                    // messages, so the user is pointed to the messages column.
                    int result = LoadProximaVersao();
                    if (result != 0)
                    {
                        if (MainMod.lingua == "PT")
                        {
                            WinJalridorLib.Efun.AlertB("Existem anomalias a nível de versões a disponibilizar.<br></br>Consulte a coluna das mensagens na grelha.", "Atenção", "warn", "OK", null, null);
                        }
                        else if (MainMod.lingua == "EN")
                        {
                            WinJalridorLib.Efun.AlertB("Anomalies were detected regarding to versions available to update.<br></br>Check messages column in grid.", "Attention", "warn", "OK", null, null);
                        }
                    }
                }
            }
            else if (ultraTabControl1.SelectedTab.Index == 2)
            {
                if (gridListaCompleta.Rows.Count == 0)
                {
                    LoadListaCompleta();
                }
            }
            // These two calls run on every tab change, even when no grid was reloaded. The count
            // therefore always matches the active tab, and a server version check is requested
            // each time.
            ActualizaContagem();
            ActUltimaVersao();
        }
        /// <summary>
        /// Writes the active tab's row count into the status-bar panel keyed "files", for example
        /// "12 ficheiros" or "12 files". For a tab index other than 0–2, or a language other than
        /// PT/EN, the text is left unchanged.
        /// </summary>
        private void ActualizaContagem()
        {
            int tabactiva = ultraTabControl1.SelectedTab.Index;
            if (MainMod.lingua == "PT")
            {
                if (tabactiva == 0)
                {
                    ultraStatusBar1.Panels["files"].Text = String.Format("{0} ficheiros", gridVersaoInstalada.Rows.Count);
                }
                else if (tabactiva == 1)
                {
                    ultraStatusBar1.Panels["files"].Text = String.Format("{0} ficheiros", gridProximaVersao.Rows.Count);
                }
                else if (tabactiva == 2)
                {
                    ultraStatusBar1.Panels["files"].Text = String.Format("{0} ficheiros", gridListaCompleta.Rows.Count);
                }
            }
            else if (MainMod.lingua == "EN")
            {
                if (tabactiva == 0)
                {
                    ultraStatusBar1.Panels["files"].Text = String.Format("{0} files", gridVersaoInstalada.Rows.Count);
                }
                else if (tabactiva == 1)
                {
                    ultraStatusBar1.Panels["files"].Text = String.Format("{0} files", gridProximaVersao.Rows.Count);
                }
                else if (tabactiva == 2)
                {
                    ultraStatusBar1.Panels["files"].Text = String.Format("{0} files", gridListaCompleta.Rows.Count);
                }
            }
        }
        #endregion

        #region disponibilizaprovself
        /// <summary>
        /// Copies each checked executable row of the next-version grid into
        /// MainMod.FolderVersaoInstalada, together with its assembly zip. When
        /// MainMod.HaspServiceVersion is 3, rows whose licence version is older than the file
        /// version are gated first. Rows without an ".exe" extension are skipped without a message.
        /// </summary>
        private void butDisponibilizar_Click(object sender, EventArgs e)
        {
            if (gridProximaVersao.Rows.Count == 0)
                return;
            // With service version 3, licence versions can only be known if CheckLicencasService
            // succeeds. If it fails, the user may still continue, and the per-row check below then
            // works with whatever is in "licver".
            if (MainMod.HaspServiceVersion == 3)
            {
                if (!CheckLicencasService())
                {
                    //nao foi possivel obter as novas licencas do hasp por nao ter ainda os certificados do hasp instalados.
                    StringBuilder sb2 = new StringBuilder();
                    if (MainMod.lingua == "PT")
                    {
                        sb2.Append("Não foi possível detectar o Serviço de Hasp (Hasp Service Ver.3).");
                        sb2.Append("<br>Como tal, também não é possivél saber se tem ou não a licença</br>");
                        sb2.Append("<br>apropriada para a versão que está a disponibilizar.</br>.");
                        sb2.Append("<br></br>");
                        sb2.Append("<br>Pretende continuar?</br>");
                    }
                    else if (MainMod.lingua == "EN")
                    {
                        sb2.Append("Unable to detect Hasp Service (Hasp Service Ver.3).");
                        sb2.Append("<br>It's impossible to detect if necessary license file is already installed.</br>");
                        sb2.Append("<br>This license file is required to the version that you are making available to users.</br>.");
                        sb2.Append("<br></br>");
                        sb2.Append("<br>Do you wish to continue?</br>");
                    }
                    int res = 0;
                    if (MainMod.lingua == "PT")
                    {
                        res = WinJalridorLib.Efun.AlertB(sb2.ToString(), "Atenção", "warn", "Continuar", "Cancelar", null, null);
                    }
                    else if (MainMod.lingua == "EN")
                    {
                        res = WinJalridorLib.Efun.AlertB(sb2.ToString(), "Attention", "warn", "Continue", "Cancel", null, null);
                    }
                    // Any answer other than the first button, including the 0 left for an unknown
                    // language, cancels the whole operation.
                    if (res != 1)
                        return;
                }
            }
            // qt counts files actually copied. qc counts executables that have no licence version.
            // Both are used only to choose the final summary message.
            int qt = 0;
            int qc = 0;
            int resultalerta = 0;
            if (MainMod.lingua == "PT")
            {
                resultalerta = WinJalridorLib.Efun.AlertB("Disponibilizar o(s) aplicativo(s) selecionado(s) agora?", "Disponibilizar", "ask", "Sim", "Não", null, null);
            }
            if (MainMod.lingua == "EN")
            {
                resultalerta = WinJalridorLib.Efun.AlertB("Do you wish to make this selected files available to users?", "Make available", "ask", "Yes", "No", null, null);
            }
            if (resultalerta == 1)
            {
                // Repaints the form so the closed dialog disappears before the copy loop blocks
                // the UI thread.
                Refresh();
                for (int i = 0; i < gridProximaVersao.Rows.Count; i++)
                {
                    // The "check" cell is cast to int, so the column must hold a boxed int. Any
                    // other type throws here and stops the remaining rows.
                    int check = (int)gridProximaVersao.LeConteudo(i, "check");
                    if (check == 1)
                    {
                        string ficheiro = gridProximaVersao.LeConteudo(i, "fullname").ToString();
                        string appid = gridProximaVersao.LeConteudo(i, "appid").ToString();
                        string origem = ficheiro;
                        string ext = Path.GetExtension(ficheiro);
                        string FileNameNoExt = Path.GetFileNameWithoutExtension(ficheiro);
                        string destino = "";
                        int tam = FileNameNoExt.Length;
                        if (ext.ToLower() == ".exe")
                        {
                            // For names starting with "wsuporte" or "wactualizacoes", the last 16
                            // characters of the name are dropped in the destination. For example,
                            // a 30-character name keeps its first 14. A name shorter than 16
                            // characters makes Substring throw.
                            if (FileNameNoExt.ToLower().StartsWith("wsuporte") || FileNameNoExt.ToLower().StartsWith("wactualizacoes"))
                            {
                                destino = String.Format("{0}\\{1}.exe", MainMod.FolderVersaoInstalada, FileNameNoExt.Substring(0, tam - 16));
                            }
                            else
                            {
                                destino = String.Format("{0}\\{1}.exe", MainMod.FolderVersaoInstalada, FileNameNoExt);
                            }
                            string versaolic = gridProximaVersao.LeConteudo(i, "licver").ToString();
                            string v1 = gridProximaVersao.LeConteudo(i, "filever").ToString();
                            // operar decides whether this row is copied. It stays false when no
                            // branch below sets it, for example when "licver" or "filever" is
                            // empty under service version 3.
                            bool operar = false;
                            if (MainMod.HaspServiceVersion == 3)
                            {
                                // These two programs are always copied, whatever the licence says.
                                if (Path.GetFileName(ficheiro).ToLower().StartsWith("wsuporte") ||
                                    Path.GetFileName(ficheiro).ToLower().StartsWith("wactualizacoes"))
                                {
                                    //é o wsuporte e o wactualizacoes nao sao causas de falta de licença
                                    operar = true;
                                }
                                else
                                {
                                    // An empty licence version means the licence has no entry for
                                    // this app. The row is counted in qc and, since operar stays
                                    // false, it is not copied.
                                    if (versaolic.Length == 0)
                                    {
                                        qc++;//quero saber quantos aplicativos nao têm versao disponivel na licença
                                    }
                                    if (versaolic.Length > 0 && v1.Length > 0)
                                    {
                                        // CheckParaDownload(lic, file) is true when the licence
                                        // version sorts below the file version, for example
                                        // licence "1.2.3" against file "1.2.10". The user must
                                        // then explicitly choose to copy anyway.
                                        if (CheckParaDownload(versaolic, v1)) //compara a ver da licenca com a do aplicativo
                                        {
                                            StringBuilder sb = new StringBuilder();
                                            if (MainMod.lingua == "PT")
                                            {
                                                sb.Append("Não tem a licença actualizada para disponibilizar");
                                                sb.AppendFormat("<br>o aplicativo {0}</br>.", Path.GetFileName(ficheiro));
                                                sb.Append("<br></br>");
                                                sb.Append("<br>Pretende continuar?</br>");
                                            }
                                            else if (MainMod.lingua == "EN")
                                            {
                                                sb.Append("License if outdated in order to make this file available ");
                                                sb.AppendFormat("<br>o file: {0}</br>.", Path.GetFileName(ficheiro));
                                                sb.Append("<br></br>");
                                                sb.Append("<br>Continue?</br>");
                                            }
                                            int result = 0;
                                            if (MainMod.lingua == "PT")
                                            {
                                                result = WinJalridorLib.Efun.AlertB(sb.ToString(), "Atenção", "error", "Disponibilizar", "Cancelar", null, null);
                                            }
                                            if (MainMod.lingua == "EN")
                                            {
                                                result = WinJalridorLib.Efun.AlertB(sb.ToString(), "Attention", "error", "Make available", "Cancel", null, null);
                                            }
                                            // Only the first button ("Disponibilizar" / "Make
                                            // available") lets the copy go ahead for this row.
                                            operar = (result == 1);
                                        }
                                        else
                                        {
                                            operar = true; //da ver tem a ver do aplicativo disponibilizado. pode operar
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without service version 3, no licence check is done and every
                                // checked executable is copied.
                                operar = true;
                            }
                            if (operar)
                            {
                                Cursor.Current = Cursors.WaitCursor;
                                try
                                {
                                    if (MainMod.lingua == "PT")
                                    {
                                        labelInfoProximasVersoes.Text = string.Format("Disponibilizando {0}", Path.GetFileName(ficheiro));
                                    }
                                    else if (MainMod.lingua == "EN")
                                    {
                                        labelInfoProximasVersoes.Text = string.Format("Making available {0}", Path.GetFileName(ficheiro));
                                    }
                                    // Forces the label to repaint, since the synchronous copy
                                    // below keeps the message loop from running.
                                    labelInfoProximasVersoes.Refresh();
                                    // Overwrites any existing file at destino. If the copy throws,
                                    // DisponibilizaAssemblies and qt++ are skipped for this row.
                                    File.Copy(origem, destino, true);
                                    DisponibilizaAssemblies(appid);
                                    qt++;
                                }
                                catch (Exception err)
                                {
                                    Cursor.Current = Cursors.Default;
                                    WinJalridorLib.Efun.AlertB(err.Message, "ERRO", "error", "OK", null, null);
                                }
                                Cursor.Current = Cursors.Default;
                            }
                        }
                    }
                }
                // The summary priority is: any copy succeeded; else some apps were missing from
                // the licence; else nothing was copied. With qt > 0, skipped unlicensed rows are
                // not reported.
                labelInfoProximasVersoes.Text = "";
                labelInfoProximasVersoes.Refresh();
                if (qt > 0)
                {
                    if (MainMod.lingua == "PT")
                    {
                        WinJalridorLib.Efun.AlertB(String.Format(@"Foram Disponibilizados {0} Ficheiros!", qt), "Disponibilizar", "info", "OK", null, null);
                    }
                    else if (MainMod.lingua == "EN")
                    {
                        WinJalridorLib.Efun.AlertB(String.Format(@"{0} Files were make available!", qt), "Make available", "info", "OK", null, null);
                    }
                }
                else if (qc > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    if (MainMod.lingua == "PT")
                    {
                        sb.Append("Tentou disponibilizar aplicativos que não estão na licença!");
                        sb.Append("<br>Estes não foram disponibilizados!</br>");
                        WinJalridorLib.Efun.AlertB(sb.ToString(), "Disponibilizar", "warn", "OK", null, null);
                    }
                    else if (MainMod.lingua == "EN")
                    {
                        sb.Append("You are trying to make files available that are not in you license file!");
                        sb.Append("<br>These files were skipped!</br>");
                        WinJalridorLib.Efun.AlertB(sb.ToString(), "Make available", "warn", "OK", null, null);
                    }
                }
                else
                {
                    if (MainMod.lingua == "PT")
                    {
                        WinJalridorLib.Efun.AlertB("Não Foi Disponibilizado Nenhum Ficheiro!", "Disponibilizar", "error", "OK", null, null);
                    }
                    else if (MainMod.lingua == "EN")
                    {
                        WinJalridorLib.Efun.AlertB("No files were make available!", "Make available", "error", "OK", null, null);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies every "Assembly{appid}*.zip" from MainMod.FolderProximaVersao into
        /// MainMod.FolderVersaoInstalada under the fixed name "Assembly{appid}.zip". For example,
        /// appid "ABC" copies "AssemblyABC_x.zip" to "AssemblyABC.zip".
        /// </summary>
        private void DisponibilizaAssemblies(string appid)
        {
            // A blank appid would widen the pattern to every "Assembly*.zip", so the method
            // returns first.
            if (appid.Trim().Length == 0)
            {
                return;
            }
            DirectoryInfo d = new DirectoryInfo(MainMod.FolderProximaVersao);
            String pattern = String.Format("Assembly{0}*.zip", appid);
            FileInfo[] fis = d.GetFiles(pattern);
            String sAssemblyOrigem;
            String sAssemblyDestino;

            // All matches are copied to the same destination with overwrite, so when several
            // match, the last one copied is the one kept.
            foreach (FileInfo fi in fis)
            {
                sAssemblyOrigem = fi.FullName;
                sAssemblyDestino = String.Format("{0}\\Assembly{1}.zip", MainMod.FolderVersaoInstalada, appid);
                try
                {
                    File.Copy(sAssemblyOrigem, sAssemblyDestino, true);
                }
                catch (Exception err)
                {
                    WinJalridorLib.Efun.AlertB(err.Message, "ERRO", "error", "OK", null, null);
                }
            }
        }

        /// <summary>
        /// Sends the next-version grid's "filename" and "filever" columns to the update web service
        /// and handles the reply in w_VerAplicCompleted. Nothing is sent when no download address
        /// is configured.
        /// </summary>
        private void ActUltimaVersao()
        {
            if (MainMod.EnderecoDownloads.Trim().Length == 0)
            {
                return;
            }
            try
            {
                DataSet ds = gridProximaVersao.DuasColunasCompletas("filename", "filever");
                Actualizacoes w = new Actualizacoes();
                // The completion handler is attached before the async call starts, so the reply
                // cannot arrive unhandled.
                w.VerAplicCompleted += new VerAplicCompletedEventHandler(w_VerAplicCompleted);
                w.VerAplicAsync(ds);
            }
            catch (Exception err)
            {
                WinJalridorLib.Efun.AlertB(err.Message, err.Source, "error", "OK", null, null);
            }
        }

        /// <summary>
        /// For each file the service returns, finds the grid row with the same "filename" and
        /// stores the server version in "filever1". When the local version sorts below the
        /// server's, "status" is set to "1". Files not in the grid are ignored.
        /// </summary>
        private void w_VerAplicCompleted(object sender, VerAplicCompletedEventArgs e)
        {
            try
            {
                DataTable dt = e.Result.Tables[0];
                foreach (DataRow dr in dt.Rows)
                {
                    string chave = dr["filename"].ToString();
                    string versaoserver = dr["filever"].ToString();
                    int procura = gridProximaVersao.Procura("filename", chave);
                    if (procura >= 0)
                    {
                        gridProximaVersao.AlteraConteudo(procura, "filever1", versaoserver);
                        string v1 = gridProximaVersao.LeConteudo(procura, "filever").ToString();
                        string v2 = gridProximaVersao.LeConteudo(procura, "filever1").ToString();
                        // The comparison reads back the cell just written, so both versions come
                        // from the grid. For example, local "2.0.5" against server "2.0.10" gives
                        // "002000005" < "002000010", so status becomes "1".
                        if (CheckParaDownload(v1, v2))
                        {
                            gridProximaVersao.AlteraConteudo(procura, "status", "1");
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the "licver" column with a licence version for each grid row whose appid matches,
        /// read from a different source depending on MainMod.HaspServiceVersion (0, 1 or 3). A
        /// stored version "1234" is shown as "1.2.34": first digit, second digit, then the rest. A
        /// stored value shorter than two characters makes Substring throw.
        /// </summary>
        private void ActualizaVersaoLic()
        {
            if (MainMod.HaspServiceVersion == 0)
            {
                #region Anterior ao Hasp Service Versão 2
                // Mode 0 reads one licence record from the Licenca table and parses it with
                // LicencasMan.Licenca_File. This branch has no try block, so database or parse
                // errors reach the caller.
                SqlConnection SQLConn = new SqlConnection(MainMod.get_connEuroUpdates());
                SQLConn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = @"select top 1 licenca from Licenca";
                cmd.Connection = SQLConn;
                string licencaatrib = cmd.ExecuteScalar().ToString();
                LicencasMan.Licenca_File Lic = new LicencasMan.Licenca_File();
                if (Lic.LoadBuffer(licencaatrib, ""))
                {
                    for (int i = 0; i <= Lic.Lic.Aplicacoes.Count - 1; i++)
                    {
                        LicencasMan.Aplicacao App = (LicencasMan.Aplicacao)Lic.Lic.Aplicacoes[i];
                        // Only the first three characters of the licence app id are compared,
                        // case-insensitively, with the grid's "appid". An id shorter than three
                        // characters throws.
                        string appid = App.Id.Substring(0, 3); //no caso do wsuporte esta abreviatura dá WSU - ok
                        string ver = App.Versao;
                        // A version of "0" marks an app not covered by the licence, so its rows
                        // keep their current "licver".
                        if (ver.Trim() != "0")
                        {
                            for (int j = 0; j < gridProximaVersao.Rows.Count; j++)
                            {
                                string xappid = gridProximaVersao.LeConteudo(j, "appid").ToString();
                                if (appid.ToLower() == xappid.ToLower())
                                {
                                    string versao = String.Format("{0}.{1}.{2}", ver.Substring(0, 1), ver.Substring(1, 1), ver.Substring(2));
                                    gridProximaVersao.AlteraConteudo(j, "licver", versao);
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            // This is a separate if, not an else-if. Mode 0 falls through to it, but it only runs
            // for mode 1.
            if (MainMod.HaspServiceVersion == 1)
            {
                #region Versao com o Hasp Service Ver.2
                try
                {
                    SqlConnection SQLConn = new SqlConnection(MainMod.get_connEuroUpdates());
                    SQLConn.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandText = @"select * from INFOVER ";
                    cmd.Connection = SQLConn;
                    // Build the SqlDataAdapter and DataTable.
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable _INFOVER = new DataTable();
                    // Fill the DataTable.
                    da.Fill(_INFOVER);
                    foreach (DataRow dr in _INFOVER.Rows)
                    {
                        // Mode 1 matches the INFOVER "appid" column and, like mode 0, skips
                        // versions of "0".
                        string idapp = dr["appid"].ToString().ToLower();
                        string ver = dr["VER"].ToString();
                        if (ver.Trim() != "0")
                        {
                            for (int j = 0; j < gridProximaVersao.Rows.Count; j++)
                            {
                                string xappid = gridProximaVersao.LeConteudo(j, "appid").ToString();
                                if (idapp == xappid.ToLower())
                                {
                                    string versao = String.Format("{0}.{1}.{2}", ver.Substring(0, 1), ver.Substring(1, 1), ver.Substring(2));
                                    gridProximaVersao.AlteraConteudo(j, "licver", versao);
                                }
                            }
                        }

                    }
                    SQLConn.Close();
                    cmd.Dispose();
                    SQLConn.Dispose();
                }
                catch
                {
                }
                #endregion
            }
            else if (MainMod.HaspServiceVersion == 3)
            {
                // Mode 3 reads nothing unless CheckLicencasService succeeds.
                if (!CheckLicencasService())
                {
                    return;
                }
                #region Versao com o Hasp Service Ver.3
                try
                {
                    SqlConnection SQLConn = new SqlConnection(MainMod.get_connEuroUpdates());
                    SQLConn.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandText = @"select * from INFOVER ";
                    cmd.Connection = SQLConn;
                    // Build the SqlDataAdapter and DataTable.
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable _INFOVER = new DataTable();
                    // Fill the DataTable.
                    da.Fill(_INFOVER);
                    foreach (DataRow dr in _INFOVER.Rows)
                    {
                        // Mode 3 matches on the INFOVER "EXE" column instead of "appid", and does
                        // not skip "0" versions, so a "0" entry goes to the Substring formatting
                        // like any other value.
                        string idapp = dr["EXE"].ToString().ToLower();
                        string ver = dr["VER"].ToString();
                        for (int j = 0; j < gridProximaVersao.Rows.Count; j++)
                        {
                            string xappid = gridProximaVersao.LeConteudo(j, "appid").ToString();
                            if (idapp == xappid.ToLower())
                            {
                                string versao = String.Format("{0}.{1}.{2}", ver.Substring(0, 1), ver.Substring(1, 1), ver.Substring(2));
                                gridProximaVersao.AlteraConteudo(j, "licver", versao);
                            }
                        }
                    }
                    SQLConn.Close();
                    cmd.Dispose();
                    SQLConn.Dispose();
                }
                catch (Exception)
                {
                }
                #endregion
            }
        }

        /// <summary>
        /// Returns true when ver1 sorts strictly below ver2. Each dot-separated part is left-padded
        /// with zeros to three characters, the parts are joined, and the two strings are compared.
        /// Equal versions return false.
        /// </summary>
        private bool CheckParaDownload(string ver1, string ver2)
        {
            bool result = false;
            //ver1 = versão em disco
            //ver2 = versão a descarregar

            string[] v1;
            string[] v2;
            char[] separadores = new char[1];
            separadores[0] = '.';

            v1 = ver1.Split(separadores);
            v2 = ver2.Split(separadores);

            StringBuilder sb1;
            StringBuilder sb2;
            sb1 = new StringBuilder();
            foreach (string a in v1)
            {
                sb1.Append(a.PadLeft(3, '0'));
            }
            sb2 = new StringBuilder();
            foreach (string b in v2)
            {
                sb2.Append(b.PadLeft(3, '0'));
            }
            //compara como se fossem strings e nao como se fossem numeros. 
            // "017016010" < "017016023" - portanto há downloa
            if (string.Compare(sb1.ToString(), sb2.ToString()) < 0)
            {
                result = true;
            }
            return result;
        }
        #region LISTAAPLICACOESCOMPLETA
        /// <summary>
        /// Requests the full application list for this machine's key id. The reply fills
        /// gridListaCompleta in ws_ListaAplicacoesCompleted.
        /// </summary>
        private void LoadListaCompleta()
        {
            string hid = GetHaspID();
            // Without an id from GetHaspID, no request is made and the user is told downloads
            // cannot be done.
            if (hid.Length == 0)
            {
                if (MainMod.lingua == "PT")
                {
                    WinJalridorLib.Efun.AlertB("Não foi possível detectar o ID do Hasp<br></br>Os Downloads não podem ser efectuados.!", "Load Lista Completa", "error", "OK", null, null);
                }
                else if (MainMod.lingua == "EN")
                {
                    WinJalridorLib.Efun.AlertB("Unable to detect Hasp ID<br></br>Download cannot procede.!", "Load Full List", "error", "OK", null, null);
                }
                return;
            }
            // An empty download address returns quietly, with no message.
            if (MainMod.EnderecoDownloads.Trim().Length == 0)
            {
                return;
            }
            try
            {
                Actualizacoes wActualiza = new Actualizacoes();
                wActualiza.ListaAplicacoesAsync(hid, 0);
                wActualiza.ListaAplicacoesCompleted += new ListaAplicacoesCompletedEventHandler(ws_ListaAplicacoesCompleted);
            }
            catch (Exception err)
            {
                WinJalridorLib.Efun.AlertB(err.Message, "Load Lista Completa", "error", "OK", null, null);
            }
        }
        /// <summary>
        /// Replaces the full-list grid contents with the rows returned by the service, one grid row
        /// per data row, then hides rows via escondelinhasdogrid_listacompleta and refreshes the
        /// status-bar count.
        /// </summary>
        private void ws_ListaAplicacoesCompleted(object sender, ListaAplicacoesCompletedEventArgs e)
        {
            SqlCeConnection SQLConn = new SqlCeConnection();
            SqlCeCommand cmd = new SqlCeCommand();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SQLConn.ConnectionString = MainMod.get_connLocal();
                SQLConn.Open();
                cmd.Parameters.Add("@filename", SqlDbType.NChar, 250);
                // e.Result throws when the async call failed. The catch below then shows the inner
                // exception's message when there is one, since that carries the actual cause.
                DataSet ds = e.Result;
                DataTable dt = ds.Tables[0];
                gridListaCompleta.LimpaSortedColumns();
                gridListaCompleta.LimpaTudo();
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row must carry "fileicon" bytes that decode as an image. A null or
                    // undecodable icon throws and stops filling the grid partway through.
                    byte[] buffer = (byte[])dr["fileicon"];
                    MemoryStream ms = new MemoryStream(buffer);
                    Bitmap bmp = new Bitmap(ms);
                    // The file name is split into name and extension before being stored. For
                    // example, "wsuporte.exe" is stored as "wsuporte" and ".exe".
                    string rawname = Path.GetFileNameWithoutExtension(dr["filename"].ToString());
                    string ext = Path.GetExtension(dr["filename"].ToString());
                    gridListaCompleta.AdicionaLinha(1, bmp, dr["filedesc"], dr["filesize"], dr["filedate"], dr["filever"], rawname, ext, dr["sdatahora"], dr["parent"]);
                }
                dt.Dispose();
                ds.Dispose();
                escondelinhasdogrid_listacompleta(true);
                ActualizaContagem();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception err)
            {
                Cursor.Current = Cursors.Default;
                string detalhe = err.InnerException != null ? err.InnerException.Message : err.Message;
                StringBuilder sb = new StringBuilder();
                if (MainMod.lingua == "PT")
                {
                    sb.Append("Ocorreu um erro ao tentar ler a lista completa de aplicações!");
                    sb.AppendFormat("<br>{0}</br>", detalhe);
                    WinJalridorLib.Efun.AlertB(sb.ToString(), "LoadLista Completa (completed)", "error", "OK", null, null);
                }
                else if (MainMod.lingua == "EN")
                {
                    sb.Append("Errors occured during application full list read!");
                    sb.AppendFormat("<br>{0}</br>", detalhe);
                    WinJalridorLib.Efun.AlertB(sb.ToString(), "LoadLista Full (completed)", "error", "OK", null, null);
                }
            }
            finally
            {
                cmd.Dispose();
                SQLConn.Close();
                SQLConn.Dispose();
            }
        }
        private void butRefreshListaCompleta_Click(object sender, EventArgs e)
        {
            LoadListaCompleta();
        }
        /// <summary>
        /// Starts downloading the checked rows of the full list. It does nothing while dl already
        /// has a download running, so only one transfer is active at a time.
        /// </summary>
        private void butDownloadListaCompleta_Click(object sender, EventArgs e)
        {
            if (gridListaCompleta.Rows.Count == 0)
                return;

            if (dl.IsBusy)
                return;

            // DownloadLicenca(false) is called before any file download is started.
            DownloadLicenca(false);

            startdownloadlistacompleta();
        }

        /// <summary>
        /// Walks the full list and starts the download for the first checked row that passes the
        /// version or timestamp filter, then returns. Checked rows it rejects on the way have their
        /// "DL" flag cleared, so a later pass does not pick them again.
        /// </summary>
        private void startdownloadlistacompleta()
        {
            for (int i = 0; i < gridListaCompleta.Rows.Count; i++)
            {
                int marcado = (int)gridListaCompleta.LeConteudo(i, "dl");
                if (marcado == 1)
                {
                    string filenamenoext = Path.GetFileNameWithoutExtension(gridListaCompleta.LeConteudo(i, "filename").ToString().ToLower());
                    string ext = gridListaCompleta.LeConteudo(i, "extensao").ToString().ToLower();
                    string url = "";
                    string sdatahora = gridListaCompleta.LeConteudo(i, "sdatahora").ToString().ToLower();
                    // The server is expected to hold each file as "<name>.zip" under
                    // MainMod.EnderecoDownloads. It is saved as the same zip name in the TEMP
                    // folder.
                    url = String.Format("{0}/{1}.zip", MainMod.EnderecoDownloads, filenamenoext);
                    string localaddr = String.Format("{0}\\{1}.zip", Environment.GetEnvironmentVariable("temp"), filenamenoext);
                    string fn = String.Format("{0}{1}", gridListaCompleta.LeConteudo(i, "filename"), gridListaCompleta.LeConteudo(i, "extensao"));
                    string ver = gridListaCompleta.LeConteudo(i, "filever").ToString();
                    // Looks up the file in the next-version grid by full name with extension,
                    // lowercased. When it is not found (procura < 0), the file is always
                    // downloaded.
                    int procura = gridProximaVersao.Procura("filenamelimpo", fn.ToLower());
                    bool pode = true;
                    if (procura >= 0)
                    {
                        // Ordinary executables are downloaded only when the next-version file's
                        // version sorts below the listed one. The two update programs and non-exe
                        // files are compared by timestamp instead.
                        if (ext == ".exe" && filenamenoext != "wactualizacoes" && filenamenoext != "wsuporte")
                        {
                            string vever = gridProximaVersao.LeConteudo(procura, "filever").ToString();
                            if (!CheckParaDownload(vever, ver))
                            {
                                pode = false;
                            }
                        }
                        else
                        {
                            try
                            {
                                DateTime d1 = Convert.ToDateTime(gridProximaVersao.LeConteudo(procura, "sdatahora"));
                                DateTime d2 = Convert.ToDateTime(ConverteSDatahora(sdatahora));
                                TimeSpan ts = d2 - d1;
                                if (ts.TotalMinutes == 0)
                                {
                                    //se for igual dá erro no download porque na pasta da versão instalada já existe com o mesmo
                                    //nome - e é esse que ele vai tentar fazer a releitura do dowmloadfileasync
                                    pode = false;
                                }
                            }
                            catch { }
                        }
                    }
                    if (pode)
                    {
                        // The original name, extension, local path and timestamp travel as the
                        // download's user state. They come back in the progress and completion
                        // events.
                        FileDownloadInfo fdesp = new FileDownloadInfo();
                        fdesp.extensao_original = ext;
                        fdesp.localaddr = localaddr;
                        fdesp.nome_original = filenamenoext;
                        fdesp.sdatahora = sdatahora;
                        // A new WebClient replaces the old one for each file, so each download's
                        // handlers are attached to a fresh client exactly once.
                        dl.Dispose();
                        dl = new WebClient();
                        dl.DownloadProgressChanged += new DownloadProgressChangedEventHandler(dl_DownloadProgressChanged);
                        dl.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(dl_DownloadFileCompleted);
                        dl.DownloadFileAsync(new Uri(url), localaddr, fdesp);
                        pg3.Minimum = 0;
                        pg3.Maximum = 100;
                        pg3.Visible = true;
                        return;
                    }
                    else
                    {
                        gridListaCompleta.AlteraConteudo(i, "DL", 0);
                        gridListaCompleta.Refresh();
                    }
                }
            }
        }
        /// <summary>
        /// Shows the current download's progress in pg3, the info label and the window title. For
        /// example, at 45 % of "wsuporte.zip" the title becomes "45% [wsuporte.zip] - " followed by
        /// CaptionJanela.
        /// </summary>
        private void dl_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            pg3.Visible = true;
            int perc = e.ProgressPercentage;
            pg3.Value = perc;
            // UserState is the FileDownloadInfo passed to DownloadFileAsync, so the cast holds for
            // downloads started by startdownloadlistacompleta.
            FileDownloadInfo fdesp = (FileDownloadInfo)e.UserState;
            string msg = "";
            if (MainMod.lingua == "PT")
            {
                msg = string.Format(@"Download em curso ({0})", Path.GetFileName(fdesp.localaddr));
            }
            else if (MainMod.lingua == "EN")
            {
                msg = string.Format(@"Download in progress ({0})", Path.GetFileName(fdesp.localaddr));
            }
            lblInfoDownload.Visible = true;
            lblInfoDownload.Text = msg;
            this.Text = String.Format("{0}% [{1}] - {2}", e.ProgressPercentage, Path.GetFileName(fdesp.localaddr), CaptionJanela);
        }
        #endregion
    }
}
