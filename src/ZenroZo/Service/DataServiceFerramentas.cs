/*
 * Filters an in-memory list of names by case-insensitive substring. The list stays empty until
 * teste adds its fixed entries, and repeat calls duplicate them.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenroZo.Service
{
    public class DataServiceFerramentas
    {
        public List<string> Ferramentas { get; } = new List<string>();
        public DataServiceFerramentas()
        {
        }
        public void teste()
        {
            Ferramentas.Add("TESTE");
            Ferramentas.Add("TESTE1");
            Ferramentas.Add("TESTE2");
            Ferramentas.Add("TESTE3");
            Ferramentas.Add("TESTE4");
        }
        public List<string> GetSearchResults(string queryString)
        {
            // A null query becomes empty, which every entry contains, so a null query returns the
            // whole list.
            string normalizedQuery = queryString?.ToLowerInvariant() ?? "";
            return Ferramentas.Where(f => f.ToLowerInvariant().Contains(normalizedQuery)).ToList();

        }
    }
}
