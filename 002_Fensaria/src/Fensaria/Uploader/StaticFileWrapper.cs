/*
 * Adapts the synchronous System.IO.File calls to the asynchronous IFile interface, which the
 * storage client uses to read the file it uploads.
 */
using System.IO;
using System.Threading.Tasks;
using TechSmith.CloudServices.Api.SystemWrapper;

namespace Fensaria.Uploader
{
    internal class StaticFileWrapper : IFile
    {
        public Task<bool> ExistsAsync(string filePath)
        {
            return Task.FromResult(File.Exists(filePath));
        }

        public Task<Stream> OpenReadAsync(string filePath)
        {
            return Task.FromResult((Stream)File.OpenRead(filePath));
        }
    }
}
