// Stand-in for the control system's threading classes (Crestron.SimplSharp): the members the
// module's nested classes call.
using System.Threading;

namespace Crestron.SimplSharp
{
    public class CEvent
    {
        readonly AutoResetEvent handle = new AutoResetEvent( false );

        public void Close() { handle.Close(); }
        public bool Reset() { return handle.Reset(); }
        public bool Set() { return handle.Set(); }
        public bool Wait( int timeOutInMs ) { return handle.WaitOne( timeOutInMs ); }
    }

    public class CMutex
    {
        readonly SemaphoreSlim handle = new SemaphoreSlim( 1, 1 );

        public void Close() { handle.Dispose(); }
        public void ReleaseMutex() { handle.Release(); }
        public bool WaitForMutex() { handle.Wait(); return true; }
    }

    /// <summary>The module only creates one; nothing enters it.</summary>
    public class CCriticalSection { }
}
