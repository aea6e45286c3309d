/*
 * Picks a weighted random value: each entry wins with its probability divided by the sum of all
 * probabilities added. An entry with probability 0 can never be picked.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Match3.Candy.Features.Refill.DataModel
{
    public class ProbabilisticArray<T> : IValueProvider<T>
    {
        private int _totalProbability;
        public List<ProbabilityValuePair> Pairs;

        public ProbabilisticArray()
        {
            Pairs = new List<ProbabilityValuePair>();
        }

        public void Add(T value, int probability)
        {
            Pairs.Add(new ProbabilityValuePair()
            {
                Value = value,
                Probability = probability
            });
            _totalProbability += probability;
        }

        public T GetValue()
        {
            // Weights 5, 3 and 2 give a total of 10; rnd 7 skips the first (7-5=2) and picks the
            // second, since 2<3.
            int rnd = Random.Range(0, _totalProbability);

            T result = default(T);
            foreach (ProbabilityValuePair pair in Pairs)
            {
                if (rnd < pair.Probability)
                {
                    result = pair.Value;
                    break;
                }

                rnd -= pair.Probability;
            }
            return result;
        }

        public class ProbabilityValuePair
        {
            public int Probability;
            public T Value;
        }
    }
}
