/*
 * Holds integer codes 0 to 3 for a chat message's delivery state.
 */
namespace DraveRel.Utilities

{
    public static class ChatMessageStatus

    {

        public const int QUEUED = 0;



        public const int SENT = 1;



        public const int SYNC = 2;



        public const int PUSH = 3;


    }

}
