/*
 * Collects objects in a list and, on an explicit Dispose, disposes each entry that implements
 * IDisposable. The finalizer path (disposing false) does nothing.
 */
using System;
using System.Collections.Generic;

namespace msclr.interop
{
    internal class marshal_context : IDisposable
    {
        /// <summary>
        /// Other code in the assembly adds entries here directly.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        private void CleanUp()
        {
            foreach (object item in this._clean_up_list)
            {
                // Entries that do not implement IDisposable are skipped.
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class ContextMarker
        {
            public ContextMarker()
            {
            }
        }
    }
}
