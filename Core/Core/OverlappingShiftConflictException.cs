/*
 * Declares a plain exception type with only default and message constructors, adding no extra
 * state.
 */
using System;

namespace Core
{
    public class OverlappingShiftConflictException : Exception
    {
        public OverlappingShiftConflictException() { }
        public OverlappingShiftConflictException(string message) : base(message) { }
    }
}
