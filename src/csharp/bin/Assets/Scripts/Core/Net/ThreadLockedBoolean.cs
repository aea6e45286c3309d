/*
 * Wraps a bool behind a lock and converts implicitly to and from bool, so fields of this type can
 * be assigned and tested like plain bools. Assigning a bool creates a new instance through the
 * implicit operator; it does not change the existing one.
 */
namespace Core.Net
{
    public class ThreadLockedBoolean
    {
        /// <summary>
        /// Static, so one lock object guards the value of every instance.
        /// </summary>
        private readonly static object _valueLock = new object();

        private bool _value;

        public bool value
        {
            get { lock (_valueLock) { return _value;  } }
            private set { lock(_valueLock) { _value = value; } }
        }


        public ThreadLockedBoolean(ThreadLockedBoolean rho)
        {
            this.value = rho.value;
        }
        public ThreadLockedBoolean(bool rho)
        {
            this.value = rho;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return (this.value == ((ThreadLockedBoolean)obj).value);
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        /// <summary>
        /// This conversion lets a plain true or false be assigned to a field of this type; the
        /// field then refers to a fresh object.
        /// </summary>
        public static implicit operator ThreadLockedBoolean(bool lho)
        {
            return new ThreadLockedBoolean(lho);
        }

        public static implicit operator bool(ThreadLockedBoolean lho)
        {
            return lho.value;
        }

        /// <summary>
        /// Comparisons against a bool read the locked value, and the bool may be on either side.
        /// </summary>
        public static bool operator ==(bool lho, ThreadLockedBoolean rho)
        {
            return (lho == rho.value);
        }

        public static bool operator ==(ThreadLockedBoolean lho, bool rho)
        {
            return (lho.value == rho);

        }

        public static bool operator !=(bool lho, ThreadLockedBoolean rho)
        {
            return !(lho == rho.value);
        }

        public static bool operator !=(ThreadLockedBoolean lho, bool rho)
        {
            return !(lho.value == rho);
        }

        public static bool operator !(ThreadLockedBoolean lho)
        {
            return !lho.value;
        }
    }
}
