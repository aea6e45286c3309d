using System;

namespace Helpers
{
    public interface IAttachable<TKey> where TKey : struct, IConvertible, IComparable
    {
        void Add<TValue>(TKey key, TValue value);
        bool ContainsKey(TKey key);
        T TryGet<T>(TKey key);
    }
}
