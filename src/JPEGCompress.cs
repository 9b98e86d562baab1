using System;
using Masslets.ImageProcess;
using Masslets;
using System.Drawing; 
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace Masslets.ImageProcess
{
    public class JPEGCompress:Masslet,DataOutput,PtrDataInput
    {
        MassletDataReadyEventHandler m_subs;

        public event MassletDataReadyEventHandler DataReadyEvent
        {
            // Synchronized locks the instance, so concurrent add and remove cannot lose a handler
            // in the read-modify-write on m_subs.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_subs += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_subs -= value; }
        }

        /// <summary>
        /// JPEG quality passed to the encoder, 70 unless SetCompressQuality changes it.
        /// </summary>
        int JPEGQUALITY = 70;

        public JPEGCompress()
        {

        }

        public ImageRefReadyEventHandler PtrDataRequestHandler;

        private void PtrDataReceiveCallBack(Object sender, ImageEventArgs e)
        {
            // Skip the JPEG encode entirely when nothing is subscribed, since the bytes would have
            // no receiver.
            if (m_subs == null ) return;
            ProcessData(e.mImage);
        }

        private void ProcessData( Image im)
        {
            Byte[] data= Converters.imageToJpegByteArray(im, JPEGQUALITY);
            MassletEventArgs args = new MassletEventArgs(data);
            // Subscribers run synchronously on the thread that delivered the image. m_subs is read
            // once, as the last subscriber may leave on another thread after the check above.
            m_subs?.Invoke(this, args);


        }



        #region Masslet Members

        /// <summary>
        /// Nothing to start; this stage runs only when upstream images arrive.
        /// </summary>
        public override bool Start()
        {
            return true;
        }

        public override bool Stop()
        {
            return true;
        }
        #endregion

        #region DataOutput Members

        /// <summary>
        /// Goes through DataReadyEvent, so it takes the same instance lock.
        /// </summary>
        void DataOutput.AddSubscriber(MassletDataReadyEventHandler subs, bool bAdd)
        {
            if (bAdd)
                this.DataReadyEvent += subs;
            else
                this.DataReadyEvent -= subs;
        }

        #endregion

        #region PtrDataInput Members

        ImageRefReadyEventHandler PtrDataInput.GetSubscriber()
        {
            // The delegate is cached, so every call returns the same instance and upstream can
            // unsubscribe with it.
            if (PtrDataRequestHandler == null)
                PtrDataRequestHandler = new ImageRefReadyEventHandler(this.PtrDataReceiveCallBack);
            return PtrDataRequestHandler;
        }

        #endregion

        
        /// <summary>
        /// Applies from the next image; no range check here.
        /// </summary>
        public void SetCompressQuality(int quality)
        {
            this.JPEGQUALITY = quality;
        }

    }
}
