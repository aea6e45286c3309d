/*
 * Picks a weighted random value whose weights adapt. Each call, every entry that is not picked
 * gains its increment, and the picked one returns to its start weight, so values missed for a long
 * time become likelier. _totalProbability is adjusted alongside so it always equals the sum of the
 * current weights.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Match3.Candy.Features.Refill.DataModel
{
    public class PseudoRandomArray<T> : IValueProvider<T>
    {
        private int _totalProbability;
        public List<ProbabilityValuePair> Pairs;

        public PseudoRandomArray()
        {
            Pairs = new List<ProbabilityValuePair>();
        }

        public void Add(T value, int probability, int probabilityIncrement = 0)
        {
            Pairs.Add(new ProbabilityValuePair()
            {
                Value = value,
                ProbabilityStart = probability,
                Probability = probability,
                ProbabilityIncrement = probabilityIncrement,
            });
            _totalProbability += probability;
        }

        public T GetValue()
        {
            // rnd ranges from 0 to total-1 over the current, grown weights.
            int rnd = Random.Range(0, _totalProbability);

            T result = default(T);
            bool found = false;
            foreach (ProbabilityValuePair pair in Pairs)
            {
                if (!found && rnd < pair.Probability)
                {
                    // Removes the picked entry's accumulated extra weight from the total.
                    _totalProbability -= pair.Probability - pair.ProbabilityStart;
                    pair.Probability = pair.ProbabilityStart;

                    result = pair.Value;
                    found = true;
                    // Skips the increment, so the picked entry stays at its start weight for this
                    // call.
                    continue;
                }

                rnd -= pair.Probability;

                // Every unpicked entry grows, before and after the pick; for example A(10, +0) and
                // B(5, +5): picking A leaves B at 10 with a total of 20, and picking B later drops
                // the total back to 15.
                _totalProbability += pair.ProbabilityIncrement;
                pair.Probability += pair.ProbabilityIncrement;
            }

            return result;
        }

        public class ProbabilityValuePair
        {
            public int ProbabilityStart;
            public int Probability;
            public int ProbabilityIncrement; // added after each gt without this piece to the probability of this pseudorandom tile
            public T Value;
        }
    }
}
