/*
 * Typed key-value store in which each value is kept together with the type it was added as, keyed
 * by an enum-like struct. Add overwrites an existing key, TryGet returns a default instead of
 * throwing, and Clone copies the entries into a new dictionary.
 */
using System;
using System.Collections.Generic;

namespace Helpers
{
    public struct Attachment
    {
        public Type Type;
        public object Value;

        public Attachment(Type type, object value)
        {
            Type = type;
            Value = value;
        }
    }

    public class Attachable<TKey> : IAttachable<TKey> where TKey : struct, IConvertible, IComparable
    {
        protected Dictionary<TKey, Attachment> Attachments = new Dictionary<TKey, Attachment>();

        public void Add<TValue>(TKey key, TValue value)
        {
            Attachment attachment = new Attachment(typeof(TValue), value);

            // Overwriting is needed at some places, so the indexer is used instead of Add.
            Attachments[key] = attachment;
        }
        public bool ContainsKey(TKey key)
        {
            return Attachments.ContainsKey(key);
        }

        /// <summary>
        /// A missing key and a value that cannot be cast to T both land in the catch and return
        /// default(T), so a stored default and a missing entry look the same.
        /// </summary>
        public T TryGet<T>(TKey key)
        {
            T value = default(T);
            try
            {
                Attachment attachment = Attachments[key];
                return (T)attachment.Value;
            }
            catch (Exception)
            {
            }
            return value;
        }

        public Attachable<TKey> Clone()
        {
            return new Attachable<TKey> { Attachments = new Dictionary<TKey, Attachment>(Attachments) };
        }
    }
}
