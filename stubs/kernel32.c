/* Stand-in for the Windows library kernel32.dll: SetThreadExecutionState, which QUAVIVIA.SystemSleepControl imports.
   It keeps the thread's execution state: with ES_CONTINUOUS the flags stay in force, without it nothing changes;
   the state before the call is returned. Built as libkernel32.so, which Mono loads for [DllImport("kernel32.dll")]. */
#define ES_CONTINUOUS 0x80000000u

static __thread unsigned int executionState = ES_CONTINUOUS;

unsigned int SetThreadExecutionState(unsigned int flags)
{
    unsigned int previous = executionState;
    if (flags & ES_CONTINUOUS) executionState = flags;
    return previous;
}
