using System.CodeDom.Compiler;
using System.IO;
using System.IO.Compression;
using Microsoft.CSharp;
using Xunit;

namespace BraviZa.Tests
{
    /// <summary>
    /// Test programs with a version resource, compiled on the spot, and small zip packages.
    /// </summary>
    static class Ficheiros
    {
        /// <summary>
        /// A program whose version is major.minor.private (FileVersion major.minor.0.private). Run
        /// with an argument, it appends the argument to log; with "&lt;@&gt;ACT_CHK" it also writes
        /// NAMEMMmmPPP.txt, its own version, in its working folder, as the suite's programs do.
        /// </summary>
        public static string Programa(string caminho, string versao, string produto = "", string descricao = "", string marca = "", string log = "")
        {
            string[] v = versao.Split('.');
            string fonte = string.Format(@"
using System; using System.IO; using System.Reflection;
[assembly: AssemblyFileVersion(""{0}.{1}.0.{2}"")]
[assembly: AssemblyProduct(""{3}"")]
[assembly: AssemblyTitle(""{4}"")]
[assembly: AssemblyTrademark(""{5}"")]
class P {{
    static void Main(string[] a) {{
        if (a.Length == 0) return;
        File.AppendAllText(@""{6}"", a[0] + Environment.NewLine);
        if (a[0] == ""<@>ACT_CHK"")
            File.WriteAllText(Path.GetFileNameWithoutExtension(typeof(P).Assembly.Location) + ""{7}"" + "".txt"", """");
    }}
}}", v[0], v[1], v[2], produto, descricao, marca, log, int.Parse(v[0]).ToString("00") + int.Parse(v[1]).ToString("00") + int.Parse(v[2]).ToString("000"));
            CompilerParameters p = new CompilerParameters { OutputAssembly = caminho, GenerateExecutable = true };
            CompilerResults r = new CSharpCodeProvider().CompileAssemblyFromSource(p, fonte);
            Assert.False(r.Errors.HasErrors, r.Errors.Count > 0 ? r.Errors[0].ToString() : "");
            return caminho;
        }

        /// <summary>A zip package holding one small file.</summary>
        public static string Zip(string caminho)
        {
            using (ZipArchive z = ZipFile.Open(caminho, ZipArchiveMode.Create))
            using (StreamWriter w = new StreamWriter(z.CreateEntry("leia.txt").Open()))
                w.Write("dados");
            return caminho;
        }
    }
}
