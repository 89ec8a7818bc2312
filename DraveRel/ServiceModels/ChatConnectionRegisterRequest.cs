/*
 * Request body carrying a single connectionId string that registers a chat connection.
 */
namespace DraveRel.ServiceModels
{
    public class ChatConnectionRegisterRequest
    {
        public string connectionId { get; set; }
    }
}
