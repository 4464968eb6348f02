// Stand-in for the vendor's updates web service, on this machine: a SOAP endpoint that answers
// VerAplic only (ListaAplicacoes is reached only with a licence). Given a DataSet of (filename,
// filever) rows, it answers a table (filename, filever) with, for each requested file that the
// folder holds, that file's version as major.minor.private.
// Usage: Actualizacoes.exe PORT FOLDER
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Actualizacoes
{
    static class Program
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Tempuri = "http://tempuri.org/";

        static void Main(string[] args)
        {
            HttpListener servidor = new HttpListener();
            servidor.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", args[0]));
            servidor.Start();
            Console.WriteLine("Actualizacoes: listening on 127.0.0.1:{0}, folder {1}", args[0], args[1]);
            while (true)
            {
                HttpListenerContext ctx = servidor.GetContext();
                try
                {
                    Responde(ctx, args[1]);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    ctx.Response.StatusCode = 500;
                }
                ctx.Response.Close();
            }
        }

        static void Responde(HttpListenerContext ctx, string pasta)
        {
            XmlDocument pedido = new XmlDocument();
            pedido.Load(ctx.Request.InputStream);
            XmlNode ds = pedido.SelectSingleNode("//*[local-name()='VerAplic']/*[local-name()='ds']");
            if (ds == null)
            {
                ctx.Response.StatusCode = 500;
                return;
            }
            DataSet ficheiros = new DataSet();
            ficheiros.ReadXmlSchema(new XmlNodeReader(ds.SelectSingleNode("*[local-name()='schema']")));
            ficheiros.ReadXml(new XmlNodeReader(ds.SelectSingleNode("*[local-name()='diffgram']")), XmlReadMode.DiffGram);

            DataSet resposta = new DataSet("Versoes");
            DataTable versoes = resposta.Tables.Add("Versoes");
            versoes.Columns.Add("filename", typeof(string));
            versoes.Columns.Add("filever", typeof(string));
            foreach (DataRow r in ficheiros.Tables[0].Rows)
            {
                string nome = r["filename"].ToString();
                string caminho = Path.Combine(pasta, Path.GetFileName(nome));
                if (!File.Exists(caminho))
                    continue;
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(caminho);
                versoes.Rows.Add(nome, string.Format("{0}.{1}.{2}", info.FileMajorPart, info.FileMinorPart, info.FilePrivatePart));
            }

            ctx.Response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter w = XmlWriter.Create(ctx.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", Soap);
                w.WriteStartElement("soap", "Body", Soap);
                w.WriteStartElement("VerAplicResponse", Tempuri);
                w.WriteStartElement("VerAplicResult", Tempuri);
                resposta.WriteXmlSchema(w);
                resposta.WriteXml(w, XmlWriteMode.DiffGram);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }
    }
}
