/*
 * Picks a weighted random entry, where an entry may itself be a nested array of the same type, in
 * which case the pick continues inside it. Each entry's chance is its probability divided by the
 * running total that Add keeps.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Match3.Candy.Features.Refill.DataModel
{
    public class NestedProbabilisticArray<T> : IValueProvider<T>
        where T : class
    {
        private int _totalProbability;
        public List<ProbabilityValuePair> Pairs = new List<ProbabilityValuePair>();

        /// <summary>
        /// Value is an object so it can hold either a T or a nested array.
        /// </summary>
        public void Add(object value, int probability)
        {
            Pairs.Add(new ProbabilityValuePair
            {
                Value = value,
                Probability = probability
            });
            _totalProbability += probability;
        }

        public T GetValue()
        {
            // The int overload excludes the max, so rnd runs from 0 to total-1; with weights 3 and
            // 1, values 0 to 2 pick the first and 3 picks the second.
            int rnd = Random.Range(0, _totalProbability);

            object result = null;
            foreach (ProbabilityValuePair pair in Pairs)
            {
                if (rnd < pair.Probability)
                {
                    result = pair.Value;
                    break;
                }

                rnd -= pair.Probability;
            }

            // Nested arrays resolve recursively; any value that is not a T becomes null through
            // the as cast.
            if (result is NestedProbabilisticArray<T>)
            {
                result = (result as NestedProbabilisticArray<T>).GetValue();
            }

            return result as T;
        }

        public class ProbabilityValuePair
        {
            public int Probability;
            public object Value;
        }
    }
}
