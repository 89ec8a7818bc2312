/*
 * Declares downloading a PDF from a URL string and returning it as a Stream.
 */
using System.IO;

namespace Core.DependencyServices
{
	public interface IPDFDownloader
	{
		Stream DownloadPdfStream(string URL);
	}
}
