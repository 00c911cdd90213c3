/*
 * Declares a parameterless callback signature for signalling that work has completed.
 */
namespace AutoCopier
{
    public delegate void WorkerThreadCompletedelegate();
}
