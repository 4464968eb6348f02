// Stand-in for the vendor's licence reader (LicencasMan): there is no licence here, so it always
// refuses: LoadBuffer returns false and the list of applications stays empty.
using System.Collections;

namespace LicencasMan
{
    public class Aplicacao
    {
        public string Id { get; set; }
        public string Versao { get; set; }
    }

    public class Licenca
    {
        public Licenca() { Aplicacoes = new ArrayList(); }

        public ArrayList Aplicacoes { get; private set; }
    }

    public class Licenca_File
    {
        public Licenca_File() { Lic = new Licenca(); }

        public Licenca Lic { get; private set; }

        public bool LoadBuffer(string buffer, string chave)
        {
            return false;
        }
    }
}
