/*
 * Two read-only event payloads: one wraps a single value of any type, the other a Guid id. Each
 * stores exactly what its constructor receives.
 */
using System;

namespace PELDEBEX.Client.Framework.Default.EventArgs
{
    public class ParameterEventArgs<T> : System.EventArgs
    {
        public ParameterEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }

    public class IdEventArgs : System.EventArgs
    {
        public IdEventArgs(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }
    }
}
