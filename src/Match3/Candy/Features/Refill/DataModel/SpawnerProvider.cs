/*
 * Returns queued values first, oldest first, and falls back to Provider once the queue is empty.
 * Direction is stored but not read here.
 */
using System.Collections.Generic;

namespace Match3.Candy.Features.Refill.DataModel
{
    public class SpawnerProvider<T> : IValueProvider<T>
    {
        public List<T> Queue;
        public IValueProvider<T> Provider;
        public Point Direction;

        public SpawnerProvider()
        {
            Queue = new List<T>();
        }

        public void Add(T value)
        {
            Queue.Add(value);
        }

        public T GetValue()
        {
            T result;
            if (Queue.Count > 0)
            {
                result = Queue[0];
                // Queued values are used once; removing index 0 keeps the order in which they were
                // added.
                Queue.RemoveAt(0);
            }
            else
            {
                // Provider must be set before the queue runs out.
                result = Provider.GetValue();
            }
            return result;
        }

    }
}
