/*
 * Declares getting the database path and checking whether the chat database exists.
 */
namespace Core.SQLite.Interfaces
{
	public interface ISqlite
	{
		string GetDataBasePath();
        bool CheckForChatDataBaseExists();

    }
}
