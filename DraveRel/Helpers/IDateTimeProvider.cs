/*
 * Supplies the current DateTime through an injectable interface.
 */
using System;

namespace DraveRel.Helpers
{
    public interface IDateTimeProvider
    {
        DateTime GetNow();
    }
}
