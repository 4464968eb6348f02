namespace BraviZa
{
    /// <summary>
    /// One next-version row of a group, as PodeFazerActualizacaoDB compares them.
    /// </summary>
    public class CheckDisponibiliza
    {
        public string filever;
        public string licver;
        public string filename;
        public string parent;
    }
}
