namespace BraviZa
{
    /// <summary>
    /// What a download of the full list needs once the file has arrived.
    /// </summary>
    public class FileDownloadInfo
    {
        public string localaddr;
        public string extensao_original;
        public string nome_original;
        public string sdatahora;
    }
}
