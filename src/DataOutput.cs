/*
 * Lets callers add or remove a data-ready handler through one method, with a flag choosing which.
 */
using Masslets;

namespace Masslets.ImageProcess
{
    public interface DataOutput
    {
        void AddSubscriber(MassletDataReadyEventHandler subs,bool bAdd);
    }

}
