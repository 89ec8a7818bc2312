/*
 * An Exception subclass despite lacking the suffix; it carries only the optional base message.
 */
using System;
namespace Core.Exceptions
{
    public class VoucherCannotbeApplied : Exception
    {
        public VoucherCannotbeApplied()
        {
        }

        public VoucherCannotbeApplied(string message) : base(message)
        {
        }
    }
}
