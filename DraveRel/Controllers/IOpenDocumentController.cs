/*
 * Declares opening a document by URL with a navigation stack, plus a settable CanOpenDocument
 * flag.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DraveRel.Controllers
{
    public interface IOpenDocumentController
    {
        Task<bool> OpenDocument(string url,INavigation navigation);
        bool CanOpenDocument { get; set; }
    }
}
