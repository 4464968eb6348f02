// Stand-in for ComponentOne's C1.C1Zip (not served here): opens a zip file and extracts its
// entries through System.IO.Compression.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace C1.C1Zip
{
    public class C1ZipEntry
    {
        internal ZipArchiveEntry Entrada;

        public string FileName { get { return Entrada.FullName; } }
    }

    public class C1ZipEntryCollection : IEnumerable<C1ZipEntry>
    {
        private readonly ZipArchive arquivo;

        internal C1ZipEntryCollection(ZipArchive arquivo) { this.arquivo = arquivo; }

        public IEnumerator<C1ZipEntry> GetEnumerator()
        {
            foreach (ZipArchiveEntry e in arquivo.Entries)
                yield return new C1ZipEntry { Entrada = e };
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>Extracts every entry under folder, overwriting files that exist.</summary>
        public void ExtractFolder(string folder)
        {
            foreach (ZipArchiveEntry e in arquivo.Entries)
            {
                string destino = Path.Combine(folder, e.FullName);
                Directory.CreateDirectory(Path.GetDirectoryName(destino));
                if (e.Name.Length > 0)
                    e.ExtractToFile(destino, true);
            }
        }
    }

    public class C1ZipFile
    {
        private readonly ZipArchive arquivo;

        public C1ZipFile(string fileName)
        {
            // The archive is opened read-only through ZipFile.OpenRead, so this stub can only list
            // and extract entries, whereas C1ZipFile can also add and remove them.
            arquivo = ZipFile.OpenRead(fileName);
            Entries = new C1ZipEntryCollection(arquivo);
        }

        public C1ZipEntryCollection Entries { get; private set; }

        public void Close()
        {
            arquivo.Dispose();
        }
    }
}
