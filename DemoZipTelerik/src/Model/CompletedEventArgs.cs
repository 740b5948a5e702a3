/*
 * Event data that carries a single result of any type, passed in through the constructor and
 * exposed as Result.
 */
using System;

namespace DemoZipTelerik.Model
{
    public class CompletedEventArgs<T> : EventArgs
    {
        private T result;
        public T Result
        {
            get { return result; }
            set { result = value; }
        }
        
        public CompletedEventArgs(T results)
        {
            Result = results;
        }
    }
}
