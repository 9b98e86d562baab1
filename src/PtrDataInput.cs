/*
 * Gives an image source the handler to call when it has an image ready for this stage.
 */
using Masslets;
namespace Masslets.ImageProcess
{
    public interface PtrDataInput
    {
        ImageRefReadyEventHandler GetSubscriber();
    }
}
