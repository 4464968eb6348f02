/*
 * Finishes downloaded update files, refreshes the licence and runs scheduled database updates for
 * the applications listed in the next-version grid. A completed download is unpacked or copied
 * into MainMod.FolderProximaVersao, renamed with its date-time stamp, and then the next download
 * in the full list is started. The licence refresh takes one of three branches, chosen by
 * MainMod.HaspServiceVersion, and writes through a web service and the update database. A timer
 * polls the local Agenda table for entries that are due and not yet executed. For each one it
 * checks the staged executable's version, stops the updates Windows service, updates the database
 * and restarts the service if it had been running.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinProgressBar;
using WinJalridorLib;
using BraviZa;
using C1.C1Zip;
using BraviZa.pt.jalridor.wslicencas;

namespace BraviZa {
    public partial class formMenu : Form {

        /// <summary>
        /// Runs when an asynchronous download ends, and e.UserState must be a FileDownloadInfo. The
        /// timer is stopped so that next-version polling cannot run while files in the folder are
        /// being replaced. It is started again on the normal path and when the file is missing from
        /// the grid. The catch path hands over to the next download without starting it again.
        /// </summary>
        private void dl_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e) {

            timerProximaVersao.Stop();

            pg3.Visible = false;                        

            // The grid is matched on the lower-cased name without its extension. For example,
            // "Setup.EXE" gives filename "setup" and ext ".exe".
            FileDownloadInfo Info = (FileDownloadInfo)e.UserState;
            string addr = Info.localaddr;
            string ext=Info.extensao_original.ToLower();                        
            string filename=Path.GetFileNameWithoutExtension(Info.nome_original).ToLower();
            string sdatahora = Info.sdatahora;
            Text = CaptionJanela;
            
            // A file that is not in the list is neither unpacked nor followed by another download
            // from here.
            int r = gridListaCompleta.Procura("filename", filename);
            if (r < 0) {
                timerProximaVersao.Start();
                return;
            }

            // Setting dl to 0 is what removes the row from the "dl=1" filter used by
            // chkVerLigados3.
            gridListaCompleta.AlteraConteudo(r, "dl", 0);


            try {
                
                // An .exe download is opened as a zip archive and extracted into the folder, and
                // then the downloaded file is deleted. A .zip download is copied as filename+ext,
                // overwriting any copy already there. Any other extension is neither copied nor
                // extracted.
                if (ext == ".exe") {
                    C1ZipFile Zip1 = new C1ZipFile(addr);
                    try {
                        Zip1.Entries.ExtractFolder(MainMod.FolderProximaVersao);
                    }
                    finally {
                        Zip1.Close();                    
                    }
                    File.Delete(addr);
                }
                else if (ext == ".zip") {
                    File.Copy(addr, string.Format(@"{0}\{1}{2}", MainMod.FolderProximaVersao, filename, ext), true);                    
                }                
                
            }
            catch {
                // Any failure while extracting or copying drops this file and moves on to the next
                // download.
                startdownloadlistacompleta();
                return;
            }




            // Zip files and the two named executables are kept with a version stamp. The file is
            // copied to a name with sdatahora appended before the extension, and the unstamped
            // file is deleted. For example, "abc.zip" becomes "abc<sdatahora>.zip". For the two
            // named executables, the extracted archive must have produced filename.exe; otherwise
            // File.Copy throws here, outside the try.
            if (ext == ".zip" || filename=="wactualizacoes" || filename=="wsuporte") {
                string oldfilename = string.Format(@"{0}\{1}{2}", MainMod.FolderProximaVersao, filename, ext);
                string newfilename = string.Format(@"{0}\{1}{2}{3}", MainMod.FolderProximaVersao, filename, sdatahora,ext);
                File.Copy(oldfilename, newfilename, true);
                File.Delete(oldfilename);
                DirectoryInfo Dir = new DirectoryInfo(String.Format(@"{0}\", MainMod.FolderProximaVersao));
                // Deletes every other file matching the pattern so only the newest stamped copy
                // remains. The pattern also matches unrelated names that share the prefix:
                // "abc*.zip" matches "abcdef.zip" as well.
                foreach (FileInfo f in Dir.GetFiles(String.Format("{0}*{1}", filename, ext))) {
                    if (f.FullName.ToLower() != newfilename.ToLower()) {
                        f.Delete();
                    }
                }
            }
            

            lblInfoDownload.Visible = false;            

            // Continues the download chain with the next pending entry of the full list.
            startdownloadlistacompleta();

            timerProximaVersao.Start();
        }

        /// <summary>
        /// With msg false, no alert is ever shown and the confirmation step is treated as accepted.
        /// It returns at once when the licence SQL server or login is not configured.
        /// </summary>
        private void DownloadLicenca(bool msg) {
            if (MainMod.SQLServer.Length == 0) {
                if (msg) {
                    if (MainMod.lingua == "PT") {
                        Efun.AlertB("Não tem o Servidor SQL de Licenças Configurado!", "Titulo", "error", "OK", null, null);
                    }
                    else if (MainMod.lingua == "EN") {
                        Efun.AlertB("SQL Server not defined!", "Titulo", "error", "OK", null, null);
                    }
                }
                return;
            }
            if (MainMod.SQLLogin.Length == 0) {
                if (msg) {
                    if (MainMod.lingua == "PT") {
                        Efun.AlertB("Não tem o Login SQL de Licenças Configurado!", "Titulo", "error", "OK", null, null);
                    }
                    else if (MainMod.lingua == "EN") {
                        Efun.AlertB("SQL Server Login not defined !", "Titulo", "error", "OK", null, null);
                    }
                }
                return;
            }


            // For version 0, it gets the licence text for the ID from GetHaspID through the web
            // service and writes it to Licenca. The UPDATE has no WHERE, so every row of Licenca
            // takes the new value. It then inserts the 'ALIC' row into INFODATA and ignores any
            // error from that insert.
            if (MainMod.HaspServiceVersion == 0) {
                try {
                    wsLicencas wsLicencas1 = new wsLicencas();
                    string HaspID = GetHaspID();
                    DataSet ds = wsLicencas1.Licenca(HaspID, 0);
                    DataTable dt = ds.Tables[0];
                    // An empty result only reports "not found" and leaves the database untouched.
                    if (dt.Rows.Count > 0) {
                        string lic = dt.Rows[0]["lic"].ToString();
                        String cnn = MainMod.get_connEuroUpdates();
                        SqlConnection Cnn = new SqlConnection(cnn);
                        Cnn.Open();
                        SqlCommand Cmd = new SqlCommand();
                        Cmd.CommandText = @"Update Licenca set Licenca=@Licenca";
                        Cmd.Connection = Cnn;                        
                        Cmd.Parameters.Add("@Licenca", SqlDbType.Text).Value = lic;
                        Cmd.ExecuteNonQuery();
                        try {
                            Cmd.CommandText = @"Insert into INFODATA (data) values ('ALIC')";
                            Cmd.ExecuteNonQuery();
                        }
                        catch (System.Exception) { }
                        // The parameters are cleared before the scalar query so the earlier
                        // @Licenca is not sent with it. It is added again below for the Licencas
                        // update.
                        Cmd.Parameters.Clear();
                        Cmd.CommandText = @"Select Top 1 HSV from Infover";
                        string HSV = "";
                        try {
                            // ExecuteScalar returns null when Infover has no rows; ToString then
                            // throws, the error is swallowed and HSV stays "", which skips the A1
                            // branch.
                            HSV = Cmd.ExecuteScalar().ToString();
                        }
                        catch (System.Exception) { }
                        // When Infover reports "A1", it also performs the version-1 writes. Each
                        // write has its own try, so a failure in one does not stop the other.
                        if (HSV == "A1") {
                            try {                            
	                            Cmd.CommandText = @"Update Licencas set Licenca=@Licenca";
	                            Cmd.Connection = Cnn;
	                            Cmd.Parameters.Add("@Licenca", SqlDbType.Text).Value = lic;
	                            Cmd.ExecuteNonQuery();
                            }
                            catch (System.Exception) { }
                            try {
	                            Cmd.Parameters.Clear();
	                            Cmd.CommandText = @"Insert into PEDIDOSLICENCAS (workstationid,appid,datahora,status) Values ('','',getdate(),'999')";
	                            Cmd.ExecuteNonQuery();
                            }
                            catch (System.Exception) { }
                        }
                        Cnn.Close();
                        Cnn.Dispose();
                        if (msg) {
                            if (MainMod.lingua == "PT") {
                                Efun.AlertB("Licença actualizada!", "Licenças", "info", "OK", null, null);
                            }
                            else if (MainMod.lingua == "EN") {
                                Efun.AlertB("License Updated!", "Licenses", "info", "OK", null, null);
                            }
                        }
                    }
                    else {
                        if (msg) {
                            if (MainMod.lingua == "PT") {
                                Efun.AlertB("Licença inexistente!", "Licenças", "error", "OK", null, null);
                            }
                            else if (MainMod.lingua == "EN") {
                                Efun.AlertB("License not found!", "Licenses", "error", "OK", null, null);
                            }
                        }
                    }
                }
                catch (System.Exception e) {
                    if (msg) {
                        if (MainMod.lingua == "PT") {
                            Efun.AlertB(e.Message, "Licenças", "error", "OK", null, null);
                        }
                        else if (MainMod.lingua == "EN") {
                            Efun.AlertB(e.Message, "Licenses", "error", "OK", null, null);
                        }
                    }
                }
            }
            else if (MainMod.HaspServiceVersion == 1) {
                try {
                    wsLicencas wsLicencas1 = new wsLicencas();
                    string HaspID = GetHaspID();
                    DataSet ds = wsLicencas1.Licenca(HaspID, 0);
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0) {
                        string lic = dt.Rows[0]["lic"].ToString();
                        String cnn = MainMod.get_connEuroUpdates();
                        SqlConnection Cnn = new SqlConnection(cnn);
                        Cnn.Open();
                        SqlCommand Cmd = new SqlCommand();
                        Cmd.CommandText = @"Update Licencas set Licenca=@Licenca";
                        Cmd.Connection = Cnn;                        
                        Cmd.Parameters.Add("@Licenca", SqlDbType.Text).Value = lic;
                        Cmd.ExecuteNonQuery();
                        Cmd.Parameters.Clear();
                        Cmd.CommandText = @"Insert into PEDIDOSLICENCAS (workstationid,appid,datahora,status) Values ('','',getdate(),'999')";
                        Cmd.ExecuteNonQuery();
                        Cnn.Close();
                        Cnn.Dispose();
                        if (msg) {
                            if (MainMod.lingua == "PT") {
                                Efun.AlertB("Licença actualizada!", "Licenças", "info", "OK", null, null);
                            }
                            else if (MainMod.lingua == "EN") {
                                Efun.AlertB("License Updated!", "Licenses", "info", "OK", null, null);
                            }
                        }
                    }
                    else {
                        if (msg) {
                            if (MainMod.lingua == "PT") {
                                Efun.AlertB("Licença inexistente!", "Licenças", "error", "OK", null, null);
                            }
                            else if (MainMod.lingua == "EN") {
                                Efun.AlertB("License not found!", "Licenses", "error", "OK", null, null);
                            }
                        }
                    }
                }
                catch (System.Exception e) {
                    if (msg) {
                        if (MainMod.lingua == "PT") {
                            Efun.AlertB(e.Message, "Licenças", "error", "OK", null, null);
                        }
                        else if (MainMod.lingua == "EN") {
                            Efun.AlertB(e.Message, "Licenses", "error", "OK", null, null);
                        }
                    }
                }
            } else {
                if (!CheckLicencasService()) {
                    if (msg) {
                        if (MainMod.lingua == "PT") {
                            Efun.AlertB("O Hasp Service (Ver.3) não está a trabalhar!",
                                "Licenças",
                                "error",
                                "OK", null, null);
                        }
                        else if (MainMod.lingua == "EN") {
                            Efun.AlertB("Hasp Service (Ver.3) is not working !",
                                "Licenses",
                                "error",
                                "OK", null, null);
                        }
                    }
                    return;
                }

                StringBuilder s = new StringBuilder();
                if (MainMod.lingua == "PT") {
                    s.Append("Atenção!<br>Para a actualização da licença, é necessário que o computador</br><br>que tem o serviço de licenças esteja conectado à internet!</br>");
                    s.Append("<br></br><br>");
                    s.Append("Confirma a actualização da licença?</br>");
                }
                else if (MainMod.lingua == "EN") {
                    s.Append("Attention!<br>For license update is necessary that an internet connection is available for the computer running Hasp Service!</br>");
                    s.Append("<br></br><br>");
                    s.Append("Confirm License Update?</br>");
                }
                // r == 1 means the confirm button was chosen. Without msg there is no dialog, and
                // r is forced to 1 so the insert still runs.
                int r = 0;
                if (msg) {
                    if (MainMod.lingua == "PT") {
                        r = Efun.AlertB(s.ToString(),
                             "Actualização da Licença",
                             "ask",
                             "Confirma", "Cancelar", null, null);
                    }
                    else if (MainMod.lingua == "EN") {
                        r = Efun.AlertB(s.ToString(),
                             "License Update",
                             "ask",
                             "Confirm", "Cancel", null, null);
                    }
                }
                else {
                    r = 1;
                }
                if (r == 1) {
                    try {
                        Cursor.Current = Cursors.WaitCursor;                        
                        // The wait cursor is reset in both the success path and the catch, so an
                        // error never leaves it showing.
                        SqlConnection cnn = new SqlConnection(MainMod.get_connEuroUpdates());
                        cnn.Open();
                        SqlCommand cmd = new SqlCommand(@"Insert into INFODATA (data) values ('ALIC')", cnn);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        Cursor.Current = Cursors.Default;
                        if (msg) {
                            if (MainMod.lingua == "PT") {
                                Efun.AlertB("Licença actualizada!\nAguarde alguns segundos para o serviço de licenças terminar o processo.", "Licenças", "info", "OK", null, null);
                            }
                            else if (MainMod.lingua == "EN") {
                                Efun.AlertB("License Updated!\nWait a few seconds until license service terminates process.", "Licenses", "info", "OK", null, null);
                            }
                        }
                    }
                    catch (System.Exception ex) {
                        Cursor.Current = Cursors.Default;
                        StringBuilder sb = new StringBuilder();
                        if (MainMod.lingua == "PT") {
                            sb.Append("O Hasp Service (Ver.3) Provavelmente não está Ligado!");
                            sb.Append("<br></br>");
                            sb.Append("<br></br>");
                            sb.AppendFormat("Mensagem :{0}", ex.Message);
                            if (msg) {
                                Efun.AlertB(sb.ToString(),
                                    "Actualização da Licença",
                                    "error",
                                    "OK", null, null);
                            }
                        }
                        else if (MainMod.lingua == "EN") {
                            sb.Append("Hasp Service (Ver.3) is not running !");
                            sb.Append("<br></br>");
                            sb.Append("<br></br>");
                            sb.AppendFormat("Message :{0}", ex.Message);
                            if (msg) {
                                Efun.AlertB(sb.ToString(),
                                    "License Update",
                                    "error",
                                    "OK", null, null);
                            }
                        }
                    }                    
                }
            }            
        }

        private void butLicenca_Click(object sender, EventArgs e) {
            DownloadLicenca(true);
        }        

        /// <summary>
        /// Returns false when opening the update database or running the INFODATA query throws.
        /// This is the only signal the version-3 branch uses to decide that the service is
        /// reachable.
        /// </summary>
        private bool CheckLicencasService() {
            bool res = true;
            SqlConnection cnn = new SqlConnection(MainMod.get_connEuroUpdates());
            try {                
                cnn.Open();
                SqlCommand cmd = new SqlCommand(@"Select * from INFODATA", cnn);                
                cmd.ExecuteNonQuery();
            }
            catch {
                res = false;
            }
            cnn.Close();
            cnn.Dispose();
            return res;
        }
        
        private void chkVerLigados2_CheckedChanged(object sender, EventArgs e) {
            
        }

        /// <summary>
        /// Shows only rows whose dl column is 1. Rows already finished by dl_DownloadFileCompleted
        /// have 0 there.
        /// </summary>
        private void chkVerLigados3_CheckedChanged(object sender, EventArgs e) {
            if (chkVerLigados3.Checked) {
                gridListaCompleta.Filtra("dl=1");
            }
            else {
                gridListaCompleta.Filtra("");
            }
        }

        private void button1_Click(object sender, EventArgs e) {                   
            
        }

        private void button1_Click_1(object sender, EventArgs e) {
            
        }

        /// <summary>
        /// Opens the schedule dialog for the selected row's parent. An empty grid or an empty
        /// parent does nothing, and the grid is refreshed from Agenda only when the dialog returns
        /// OK.
        /// </summary>
        private void butAgendaDB_Click(object sender, EventArgs e) {
            if (gridProximaVersao.Rows.Count == 0)
                return;
            string parent = gridProximaVersao.RegistoSeleccionado["parent"].ToString();
            if (parent.Length == 0)
                return;            
            formAgendaActDB form = new formAgendaActDB(parent);
            DialogResult DlgRes = form.ShowDialog();
            if (DlgRes == DialogResult.OK) {
                ActualizaDataHoraActDBGrid();
            }
            form.Close();
            form.Dispose();
        }

        /// <summary>
        /// Copies data, hora and executado from each local Agenda row into every grid row with the
        /// same parent, so one Agenda entry fills all files of an application.
        /// </summary>
        private void ActualizaDataHoraActDBGrid() {
            SqlCeConnection Cnn = new SqlCeConnection(MainMod.get_connLocal());
            Cnn.Open();
            SqlCeCommand Cmd = new SqlCeCommand();
            Cmd.Connection = Cnn;
            Cmd.CommandText = @"Select * from Agenda";
            SqlCeDataReader reader = Cmd.ExecuteReader();
            // The grid is sorted by parent before matching. Procura called with start r + 1 then
            // steps through the matches one by one until it returns -1. For example, three rows
            // for parent "x" are updated in turn.
            gridProximaVersao.Ordena("parent");
            while (reader.Read()) {
                int r = gridProximaVersao.Procura("parent", reader["parent"].ToString().Trim());
                while (r != -1) {
                    gridProximaVersao.AlteraConteudo(r, "dataactdb", reader["data"].ToString().Trim());
                    gridProximaVersao.AlteraConteudo(r, "horaactdb", reader["hora"].ToString().Trim());
                    gridProximaVersao.AlteraConteudo(r, "executado", reader["executado"]);
                    r = gridProximaVersao.Procura("parent", reader["parent"].ToString().Trim(), r + 1);
                }
            }
            reader.Close();
            reader.Dispose();
            Cmd.Dispose();
            Cnn.Close();
            Cnn.Dispose();
        }


        /// <summary>
        /// Returns the ID for the active licence mode, or "" when nothing is found or reading
        /// fails. Version 0 reads LicID from Licenca, while versions 1 and 3 read HID from InfoVer.
        /// Any other version returns "".
        /// </summary>
        private string GetHaspID() {
            string HaspID = "";
            if (MainMod.HaspServiceVersion == 0) {
                SqlConnection Cnn = new SqlConnection(MainMod.get_connEuroUpdates());
                // Here Open is outside the try, so a connection failure goes up to the caller. In
                // DownloadLicenca that caller's catch reports it.
                Cnn.Open();
                SqlCommand Cmd = new SqlCommand();
                Cmd.Connection = Cnn;                
                Cmd.CommandText = @"Select LicID from Licenca";                                
                
                try {                    
                    SqlDataReader reader = Cmd.ExecuteReader();
                    // Only the first row is read. If the table is empty, the method returns ""
                    // with no alert.
                    if (reader.Read()) {
                        HaspID = reader["LicID"].ToString();
                    }
                    reader.Close();
                    reader.Dispose();
                }
                catch {
                    if (MainMod.lingua == "PT") {
                        Efun.AlertB("Não foi possível detectar a sua Licença", "Atenção", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                    }
                    else if (MainMod.lingua == "EN") {
                        Efun.AlertB("Unable to detect License", "Attention", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                    }
                }
                Cmd.Dispose();
                Cnn.Close();
                Cnn.Dispose();
            }
            else if (MainMod.HaspServiceVersion == 1) {                
                try {
                    SqlConnection Cnn = new SqlConnection(MainMod.get_connEuroUpdates());
                    Cnn.Open();
                    SqlCommand Cmd = new SqlCommand();
                    Cmd.Connection = Cnn;                
                    Cmd.CommandText = @"Select HID from InfoVer";                    
                    try {                        
                        SqlDataReader reader = Cmd.ExecuteReader();
                        if (reader.Read()) {
                            HaspID = reader["hid"].ToString();
                        }
                        reader.Close();
                        reader.Dispose();
                    }
                    catch {
                        if (MainMod.lingua == "PT") {
                            Efun.AlertB("Não foi possível detectar o Hasp Service", "Atenção", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                        }
                        else if (MainMod.lingua == "EN") {
                            Efun.AlertB("Unable to detect Hasp Service", "Attention", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                        }
                    }
                    Cmd.Dispose();
                    Cnn.Close();
                    Cnn.Dispose();
                }
                catch (System.Exception e)
                {                    
                    if (MainMod.lingua == "PT") {
                        Efun.AlertB(string.Format("{0}", e.Message), "Atenção", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                    }
                    else if (MainMod.lingua == "EN") {
                        Efun.AlertB(string.Format("{0}", e.Message), "Attention", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                    }
                }
            } else if (MainMod.HaspServiceVersion == 3) {                
                try {
                    SqlConnection Cnn = new SqlConnection(MainMod.get_connEuroUpdates());
                    Cnn.Open();
                    SqlCommand Cmd = new SqlCommand();
                    Cmd.Connection = Cnn;
                    Cmd.CommandText = @"Select HID from InfoVer";
                    try {                        
                        SqlDataReader reader = Cmd.ExecuteReader();
                        if (reader.Read()) {
                            HaspID = reader["hid"].ToString();
                        }
                        reader.Close();
                        reader.Dispose();
                    }
                    catch {
                        if (MainMod.lingua == "PT") {
                            Efun.AlertB("Não foi possível detectar o Hasp Service", "Atenção", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                        }
                        else if (MainMod.lingua == "EN") {
                            Efun.AlertB("Unable to detect Hasp Service", "Attention", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                        }
                    }
                    Cmd.Dispose();
                    Cnn.Close();
                    Cnn.Dispose();
                }
                catch {
                    
                }
            }
            return HaspID;
        }                        

        /// <summary>
        /// Returns 0 when the update may run, -2 when the grid rows for this parent disagree on
        /// filever, and -3 when CheckParaDownload reports any of them still to download. Parents
        /// are compared case-insensitively, and a parent with no rows returns 0. For example, two
        /// rows with filever "1.2.3" and "1.2.4" give -2.
        /// </summary>
        private int PodeFazerActualizacaoDB(string parent) {
            List<CheckDisponibiliza> l = new List<CheckDisponibiliza>();
            for (int r = 0; r < gridProximaVersao.Rows.Count; r++) {
                string cur_parent = gridProximaVersao.LeConteudo(r, "parent").ToString();
                if (cur_parent.ToLower() == parent.ToLower()) {
                    CheckDisponibiliza c = new CheckDisponibiliza();
                    c.filever = gridProximaVersao.LeConteudo(r, "filever").ToString();
                    c.licver = gridProximaVersao.LeConteudo(r, "licver").ToString();
                    c.filename = gridProximaVersao.LeConteudo(r, "filename").ToString();
                    c.parent = parent.ToLower();
                    l.Add(c);
                }
            }
            if (l.Count == 0)
                return 0;

            string filever = "";
            filever = l[0].filever;
            for (int i = 0; i < l.Count; i++) {
                if (l[i].filever != filever)
                    return -2;
            }
            for (int i = 0; i < l.Count; i++) {
                if (CheckParaDownload(l[i].licver, l[i].filever))
                    return -3;
            }
            return 0;
        }
        
        private void button1_Click_2(object sender, EventArgs e) {
            
        }
        
        /// <summary>
        /// The timer is stopped during the work because the service waits below can block for
        /// minutes, and it is started again at the end. The query picks today's Agenda rows whose
        /// hora is not later than now and whose executado is 0. The zero-padded HH:mm strings
        /// compare correctly as text: "09:30" &lt;= "10:05".
        /// </summary>
        private void timerActualizaDB_Tick(object sender, EventArgs e) {
            timerActualizaDB.Stop();

            string sdata, stime;
            DateTime dt = DateTime.Now;
            sdata = dt.ToString("yyyy-MM-dd");
            stime = DateTime.Now.ToString("HH:mm");
            SqlCeConnection Cnn = new SqlCeConnection(MainMod.get_connLocal());
            Cnn.Open();
            SqlCeCommand Cmd = new SqlCeCommand();
            Cmd.Connection = Cnn;
            Cmd.CommandText = string.Format(@"Select Server,Login,Password,WinAuth,parent,UltIrs,UltImagensOficiais from Agenda where data='{0}' and hora<='{1}' and executado=0 ", sdata, stime);
            SqlCeDataAdapter adapter = new SqlCeDataAdapter(Cmd);
            DataTable dt2 = new DataTable();
            adapter.Fill(dt2);
            adapter.Dispose();
            foreach (DataRow dr in dt2.Rows) {
                string parent = dr["parent"].ToString().Trim();
                string server = dr["Server"].ToString().Trim();
                string login = dr["Login"].ToString().Trim();
                string password = dr["Password"].ToString().Trim();
                int winauth = Convert.ToInt32(dr["winauth"]);
                string ultimagensoficiais = dr["ultimagensoficiais"].ToString().Trim();
                string ultIrs = dr["ultIrs"].ToString().Trim();
                // The application's row is found by "<parent>.exe". If there is no row, or if
                // CheckEXE or PodeFazerActualizacaoDB refuses, the entry stays at executado 0. It
                // is tried again on later ticks, but only the same day, because of the data
                // filter.
                int r = gridProximaVersao.Procura("filename", string.Format("{0}.exe", parent));
                if (r != -1) {
                    string filever = gridProximaVersao.LeConteudo(r, "filever").ToString();
                    string appid = gridProximaVersao.LeConteudo(r, "appid").ToString();
                    if (CheckEXE(parent, filever)) {
                        int cando = PodeFazerActualizacaoDB(parent);
                        if (cando == 0) {
                            // The status is saved before stopping, so that only a service that was
                            // already running is started again afterwards.
                            ServiceControllerStatus status = serviceController1.Status;
                            if (status == ServiceControllerStatus.Running) {
                                if (MainMod.lingua == "PT") {
                                    labelInfoProximasVersoes.Text = "Parando o Serviço de Actualizações";
                                }
                                else if (MainMod.lingua == "EN") {
                                    labelInfoProximasVersoes.Text = "Stopping Updates Service";
                                }
                                labelInfoProximasVersoes.Refresh();
                                try {
                                    serviceController1.Stop();
                                    serviceController1.Refresh();
                                }
                                catch { }
                                // Polls the service in a busy loop until it reports Stopped or one
                                // minute has passed. After the timeout the update goes ahead
                                // anyway.
                                DateTime start = DateTime.Now;
                                while (serviceController1.Status != ServiceControllerStatus.Stopped) {
                                    serviceController1.Refresh();
                                    TimeSpan timeDif = DateTime.Now - start;
                                    if (timeDif.TotalMinutes > 1) {
                                        break;
                                    }
                                }
                            }
                            Cursor.Current = Cursors.WaitCursor;
                            // Runs the database, official-image and, for weurosal only, IRS
                            // updates, but only when Disponibiliza(parent) succeeds. If it fails,
                            // the entry is not marked and the service is still restarted.
                            if (Disponibiliza(parent)) {
                                ActualizaDB(parent, server, login, password, winauth);
                                ActualizaImagensOficiais(parent, appid, server, login, password, winauth, ultimagensoficiais);                        
                                if (parent.ToLower()== "weurosal") {
                                    ActualizaIRS(parent, appid, server, login, password, winauth, ultIrs);                        
                                }
                                // Cmd still uses the open local connection; its earlier select
                                // text is replaced. Every Agenda row for this parent is marked
                                // executed so that later ticks skip it.
                                Cmd.Parameters.Clear();
                                Cmd.CommandText = @"Update Agenda Set executado=1 where parent=@parent";
                                Cmd.Parameters.AddWithValue("@parent", parent);
                                Cmd.ExecuteNonQuery();
                            }
                            // The restart is tried only when the service was running before. The
                            // wait loop runs even if it never stopped, and it gives up after one
                            // minute.
                            if (status == ServiceControllerStatus.Running) {
                                if (serviceController1.Status == ServiceControllerStatus.Stopped) {
                                    if (MainMod.lingua == "PT") {
                                        labelInfoProximasVersoes.Text = "Arrancando o Serviço de Actualizações";
                                    }
                                    else if (MainMod.lingua == "EN") {
                                        labelInfoProximasVersoes.Text = "Starting Updates Service";
                                    }
                                    labelInfoProximasVersoes.Refresh();
                                    try {
                                        serviceController1.Start();
                                        serviceController1.Refresh();
                                    }
                                    catch { }
                                }
                                DateTime start = DateTime.Now;
                                while (serviceController1.Status != ServiceControllerStatus.Running) {
                                    serviceController1.Refresh();
                                    TimeSpan timeDif = DateTime.Now - start;
                                    if (timeDif.TotalMinutes > 1) {
                                        break;
                                    }
                                }
                            }                            
                            Cursor.Current = Cursors.Default;
                        }
                    }
                }
            }
            dt2.Dispose();
            adapter.Dispose();
            Cmd.Dispose();
            Cnn.Close();
            Cnn.Dispose();            
            labelInfoProximasVersoes.Text = "";
            labelInfoProximasVersoes.Refresh();
            timerActualizaDB.Start();

        }

        /// <summary>
        /// Returns true only when the staged executable, started with "&lt;@&gt;ACT_CHK", leaves a
        /// "&lt;parent&gt;&lt;version&gt;.txt" file whose version matches the given one. Any old
        /// text files are deleted first so that only output from this run counts. A .NET executable
        /// is run from a temp copy next to its extracted assemblies.
        /// </summary>
        private bool CheckEXE(string parent, string version) {
            bool res=false;
            string sFolder = MainMod.FolderProximaVersao;
            if (MainMod.lingua == "PT") {
                labelInfoProximasVersoes.Text = String.Format("Verificando EXE {0}", parent);
            }
            else if (MainMod.lingua == "EN") {
                labelInfoProximasVersoes.Text = String.Format("Checking EXE {0}", parent);
            }
            labelInfoProximasVersoes.Refresh();
            string exe = string.Format(@"{0}\{1}.exe", MainMod.FolderProximaVersao, parent);
            if (isFileDotNet(exe)) {
                sFolder = string.Format(@"{0}\temp", MainMod.FolderProximaVersao);
                CreateTempDotNetFile(exe);
                exe = string.Format(@"{0}\temp\{1}.exe", MainMod.FolderProximaVersao, parent);
            }
            string param = "<@>ACT_CHK";
            DirectoryInfo Dir = new DirectoryInfo(sFolder);
            foreach (FileInfo f in Dir.GetFiles(String.Format("{0}*.txt", parent))) {
                try {
                    f.Delete();
                }
                catch {
                }
            }
            Process proc = new Process();
            proc.StartInfo.FileName = exe;
            proc.StartInfo.Arguments = param;
            proc.StartInfo.WorkingDirectory = sFolder;
            proc.StartInfo.UseShellExecute = true;
            proc.StartInfo.LoadUserProfile = true;
            proc.Start();            
            // Waits at most 10 seconds; if the process has not yet written its file, the check
            // fails.
            proc.WaitForExit(10000);
            proc.Dispose();
            Dir = new DirectoryInfo(sFolder);
            foreach (FileInfo f in Dir.GetFiles(String.Format("{0}*.txt", parent))) {                
                string filename = Path.GetFileNameWithoutExtension(f.Name);
                string cur_vers = filename.Substring(parent.Length);
                // The file-name suffix after parent is split into characters 0-1, 2-3 and 4
                // onward, and each part is passed through drint and Efun.Zerar with widths 2, 2
                // and 3. A suffix shorter than four characters makes Substring throw, and that
                // exception is not caught here.
                string parsed_cur_vers = string.Format("{0}.{1}.{2}", Efun.Zerar((MainMod.drint(cur_vers.Substring(0,2))).ToString(),2,"0"), Efun.Zerar((MainMod.drint(cur_vers.Substring(2,2))).ToString(),2,"0"), Efun.Zerar((MainMod.drint(cur_vers.Substring(4))).ToString(),3,"0"));
                string[] disp_vers = version.Split('.');
                // The expected version is split on dots, and the parts are padded the same way so
                // both sides compare as equal text. A version with fewer than three parts throws
                // IndexOutOfRangeException.
                string parsed_disp_vers = string.Format("{0}.{1}.{2}", Efun.Zerar(disp_vers[0],2,"0"),Efun.Zerar(disp_vers[1],2,"0"),Efun.Zerar(disp_vers[2],3,"0"));                                
                if (parsed_cur_vers == parsed_disp_vers) {
                    res=true;
                }
            }
            // The text files are removed after the check so that the next run starts clean.
            foreach (FileInfo f in Dir.GetFiles(String.Format("{0}*.txt", parent))) {
                try {
                    f.Delete();
                }
                catch {
                }
            }
            return res;
        }

        /// <summary>
        /// Prepares the temp subfolder for running a .NET executable. It empties the folder,
        /// extracts the first archive matching the file's appid into it and copies the executable
        /// alongside. Failures to create the folder or to copy the file are ignored.
        /// </summary>
        private void CreateTempDotNetFile(string filename) {
            try {
                Directory.CreateDirectory(String.Format(@"{0}\temp", MainMod.FolderProximaVersao));
            }
            catch { }
            string tempfilename = string.Format(@"{0}\temp\{1}",MainMod.FolderProximaVersao,Path.GetFileName(filename));
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(filename);
            string appid = GetAppIDFromFile(filename);
            // Each ? in the pattern matches exactly one character, so only archives named
            // "Assembly<appid>" followed by a stamp of this fixed shape are picked.
            string appIdStr = string.Format("Assembly{0}????_??_??_??_??.zip",appid);
            DirectoryInfo Dir = new DirectoryInfo(MainMod.FolderProximaVersao);
            string sFolder = string.Format(@"{0}\temp", MainMod.FolderProximaVersao);
            CleanDirectory(sFolder);
            foreach (FileInfo f in Dir.GetFiles(appIdStr)) {                
                C1ZipFile Zip1 = new C1ZipFile(f.FullName);
                try {
                    Zip1.Entries.ExtractFolder(sFolder);
                }
                catch (System.Exception) {}
                Zip1.Close();
                // Only the first matching archive is extracted, because the loop breaks after it.
                // A failure while extracting is ignored.
                break;
            }
            try {
                File.Copy(filename, tempfilename, true);
            }
            catch { }
        }
    }
}
