/*
 * Declares one call that starts listening through an SMS retriever.
 */
namespace Core.DependencyServices
{
	public interface IListenToSmsRetriever
	{
		void ListenToSmsRetriever();
	}
}
