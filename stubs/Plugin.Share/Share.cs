// Stand-in for Plugin.Share (CrossShare, IShare, ShareMessage): no share sheet exists here, so each shared message is recorded in Shared.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }

    public interface IShare
    {
        Task<bool> Share(ShareMessage message);
    }
}

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static IShare Current { get; set; } = new ShareImplementation();
    }

    public class ShareImplementation : IShare
    {
        /// <summary>Every message shared so far, oldest first.</summary>
        public static List<ShareMessage> Shared { get; } = new List<ShareMessage>();

        public Task<bool> Share(ShareMessage message)
        {
            if (message == null)
                return Task.FromResult(false);
            lock (Shared)
                Shared.Add(message);
            return Task.FromResult(true);
        }
    }
}
