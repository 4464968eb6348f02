// Stand-in for a customer's SQL Server, on this machine: a TDS login responder. It accepts a login
// only to database master with the login and password given on its command line, refuses any
// other login or database with an error, and runs no query: every request after the login gets
// an error. It answers PRELOGIN with encryption not supported.
// Usage: SqlServer.exe PORT LOGIN PASSWORD
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    static class Program
    {
        static string login, password;

        static void Main(string[] args)
        {
            login = args[1];
            password = args[2];
            TcpListener servidor = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            servidor.Start();
            Console.WriteLine("SqlServer: listening on 127.0.0.1,{0}", args[0]);
            while (true)
            {
                TcpClient cliente = servidor.AcceptTcpClient();
                new Thread(() => Atende(cliente)) { IsBackground = true }.Start();
            }
        }

        static void Atende(TcpClient cliente)
        {
            using (cliente)
            using (NetworkStream s = cliente.GetStream())
            {
                try
                {
                    byte tipo;
                    byte[] dados;
                    while ((dados = LePacote(s, out tipo)) != null)
                    {
                        // Any other packet type, an attention signal included, gets an error
                        // reply. SQL Server acknowledges an attention with a DONE token flagged as
                        // an attention acknowledgement instead.
                        if (tipo == 0x12)
                            Envia(s, PreLogin());
                        else if (tipo == 0x10)
                        {
                            string erro = Login(dados);
                            if (erro == null)
                                Envia(s, LoginAceite());
                            else
                            {
                                Envia(s, Erro(18456, 14, erro));
                                return;
                            }
                        }
                        else
                            Envia(s, Erro(40000, 16, "This server runs no queries."));
                    }
                }
                catch (IOException) { }
            }
        }

        /// <summary>Reads one TDS message (all its packets); null at the end of the stream.</summary>
        static byte[] LePacote(Stream s, out byte tipo)
        {
            MemoryStream msg = new MemoryStream();
            tipo = 0;
            while (true)
            {
                byte[] cab = Le(s, 8);
                if (cab == null)
                    return null;
                tipo = cab[0];
                int tamanho = (cab[2] << 8) | cab[3];
                byte[] corpo = Le(s, tamanho - 8);
                if (corpo == null)
                    return null;
                msg.Write(corpo, 0, corpo.Length);
                if ((cab[1] & 0x01) != 0)
                    return msg.ToArray();
            }
        }

        static byte[] Le(Stream s, int n)
        {
            byte[] b = new byte[n];
            for (int lido = 0; lido < n; )
            {
                int r = s.Read(b, lido, n - lido);
                if (r <= 0)
                    return null;
                lido += r;
            }
            return b;
        }

        static void Envia(Stream s, byte[] corpo)
        {
            // Every reply goes out as a single packet marked end of message, whatever its size.
            // SQL Server splits a reply into packets no larger than the negotiated packet size.
            byte[] pacote = new byte[corpo.Length + 8];
            pacote[0] = 0x04;
            pacote[1] = 0x01;
            pacote[2] = (byte)(pacote.Length >> 8);
            pacote[3] = (byte)pacote.Length;
            pacote[6] = 1;
            Buffer.BlockCopy(corpo, 0, pacote, 8, corpo.Length);
            s.Write(pacote, 0, pacote.Length);
        }

        static byte[] PreLogin()
        {
            // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, terminator.
            return new byte[] {
                0x00, 0, 26, 0, 6,
                0x01, 0, 32, 0, 1,
                0x02, 0, 33, 0, 1,
                0x03, 0, 34, 0, 0,
                0x04, 0, 34, 0, 1,
                0xFF,
                16, 0, 0x07, 0xD0, 0, 0,
                0x02,
                0x00,
                0x00 };
        }

        /// <summary>The reason to refuse the LOGIN7 request, or null to accept it.</summary>
        static string Login(byte[] d)
        {
            string utilizador = Campo(d, 40, false);
            string senha = Campo(d, 44, true);
            string baseDados = Campo(d, 68, false);
            if (utilizador != login || senha != password)
                return string.Format("Login failed for user '{0}'.", utilizador);
            // An empty database field is refused too, while SQL Server opens the login's default
            // database in that case. A wrong database is reported here as error 18456, where SQL
            // Server reports error 4060 followed by the login failure.
            if (!string.Equals(baseDados, "master", StringComparison.OrdinalIgnoreCase))
                return string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", baseDados);
            return null;
        }

        static string Campo(byte[] d, int posicao, bool senha)
        {
            int inicio = BitConverter.ToUInt16(d, posicao);
            int tamanho = BitConverter.ToUInt16(d, posicao + 2) * 2;
            byte[] b = new byte[tamanho];
            Buffer.BlockCopy(d, inicio, b, 0, tamanho);
            if (senha)
            {
                for (int i = 0; i < b.Length; i++)
                {
                    int x = b[i] ^ 0xA5;
                    b[i] = (byte)(((x << 4) | (x >> 4)) & 0xFF);
                }
            }
            return Encoding.Unicode.GetString(b);
        }

        /// <summary>
        /// The reply holds only a LOGINACK and a DONE token. SQL Server sends ENVCHANGE tokens
        /// (database, language, packet size, collation) and INFO messages ahead of its LOGINACK.
        /// </summary>
        static byte[] LoginAceite()
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            byte[] nome = Encoding.Unicode.GetBytes("SqlServer");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + nome.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write((byte)(nome.Length / 2));
            w.Write(nome);
            w.Write(new byte[] { 16, 0, 0x07, 0xD0 });
            Done(w, 0);
            return m.ToArray();
        }

        static byte[] Erro(int numero, byte classe, string texto)
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            byte[] msg = Encoding.Unicode.GetBytes(texto);
            byte[] servidor = Encoding.Unicode.GetBytes("SqlServer");
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + msg.Length + 1 + servidor.Length + 1 + 4));
            w.Write(numero);
            w.Write((byte)1);
            w.Write(classe);
            w.Write((ushort)(msg.Length / 2));
            w.Write(msg);
            w.Write((byte)(servidor.Length / 2));
            w.Write(servidor);
            w.Write((byte)0);
            w.Write(1);
            Done(w, 0x0002);
            return m.ToArray();
        }

        static void Done(BinaryWriter w, ushort estado)
        {
            w.Write((byte)0xFD);
            w.Write(estado);
            w.Write((ushort)0);
            w.Write(0L);
        }
    }
}
