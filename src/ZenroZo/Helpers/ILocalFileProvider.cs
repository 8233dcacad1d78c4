/*
 * Contract to save a stream as a named file, asynchronously.
 */
using System.IO;
using System.Threading.Tasks;

namespace ZenroZo.Helpers
{
    public interface ILocalFileProvider
    {
        Task<string> SaveFileToDisk(Stream stream, string fileName);
    }
}
