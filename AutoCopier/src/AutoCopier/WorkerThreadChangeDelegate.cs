/*
 * Declares a callback signature that passes a single integer count.
 */
namespace AutoCopier
{
    public delegate void WorkerThreadChangeDelegate(int vCount);
    
}
