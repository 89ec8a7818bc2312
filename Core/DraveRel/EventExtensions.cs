using System;

namespace DraveRel
{
    public static class EventExtensions
    {
        /// <summary>
        /// Raises a value event, wrapping the value in EventArgs&lt;T&gt;.
        /// </summary>
        public static void Invoke<T>(this EventHandler<EventArgs<T>> handler, object sender, T value)
        {
            handler?.Invoke(sender, new EventArgs<T>(value));
        }
    }
}
