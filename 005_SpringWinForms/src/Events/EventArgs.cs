using System;

namespace Spring.WinForms.Events
{
    /// <summary>
    /// Adds data field to System.EventArgs realization
    /// </summary>
    public class EventArgs<T> : System.EventArgs
    {
        /// <summary>
        /// Wraps one value of any type; Data stays writable so handlers can replace it.
        /// </summary>
        public EventArgs(T data)
        {
            this.data = data;
        }

        /// <summary>
        /// Stored data
        /// </summary>
        public T Data
        {
            get { return data; }
            set { data = value; }
        }
        T data;
    }
}
