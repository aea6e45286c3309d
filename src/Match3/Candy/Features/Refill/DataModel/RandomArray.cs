/*
 * Picks a value uniformly at random, or default(T) when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Match3.Candy.Features.Refill.DataModel
{
    public class RandomArray<T> : IValueProvider<T>
    {
        public List<T> Values;

        public RandomArray()
        {
            Values = new List<T>();
        }
        public void Add(T value)
        {
            Values.Add(value);
        }

        public T GetValue()
        {
            T result = default(T);
            if (Values.Count > 0)
            {
                // The int overload excludes Count, so each index from 0 to Count-1 is equally
                // likely.
                int rnd = Random.Range(0, Values.Count);
                result = Values[rnd];
            }
            return result;
        }
    }
}
