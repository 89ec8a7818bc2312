/*
 * Opens a document and yields its contents as a byte array.
 */
using System.Threading.Tasks;

namespace DraveRel.DependencyServiceInterfaces
{
    public interface IMedia
    {
        Task<byte[]> OpenDocument();
    }
}
