using System;

namespace Masslets
{
    public delegate void MassletDataReadyEventHandler(Object sender, MassletEventArgs e);

    /// <summary>
    /// Carries the byte data a stage publishes to its subscribers.
    /// </summary>
    public class MassletEventArgs : EventArgs
    {
        public Byte[] mData;

        public MassletEventArgs(Byte[] data)
        {
            mData = data;
        }
    }
}
