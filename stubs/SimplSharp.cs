// A stand-in for the control system's SIMPL+ runtime: its wait handles, over .NET's own.
using System.Threading;

namespace Crestron.SimplSharp
{
    /// <summary>
    /// An empty class here, unlike the control system's CCriticalSection, which offers Enter and
    /// Leave.
    /// </summary>
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        private readonly EventWaitHandle handle = new EventWaitHandle( false, EventResetMode.AutoReset );
        public void Close() { handle.Close(); }
        public bool Reset() { return handle.Reset(); }
        public bool Set() { return handle.Set(); }
        public bool Wait( int timeOutInMs ) { return handle.WaitOne( timeOutInMs ); }
    }

    public class CMutex
    {
        private readonly Mutex mutex = new Mutex();
        public void Close() { mutex.Close(); }
        public void ReleaseMutex() { mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return mutex.WaitOne(); }
    }
}
