/*
 * Generic event argument that carries a single value, fixed at construction and exposed as Value.
 */
using System;

namespace DraveRel
{
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}
