/*
 * Copies the UAC transmit and receive channel counts, kept as text, from a RetStructMatrixInfo
 * into event data.
 */
using System;

namespace CyneTo
{
    public class UacInfoArg : EventArgs
    {
        // UAC发送通道数
        public string txChannelNum;
        // UAC 接收通道数
        public string rxChannelNum;

        public UacInfoArg()
        {
        }

        ~UacInfoArg()
        {
            Dispose();
        }

        /// <summary>
        /// Has nothing to release; the finalizer calls this empty method.
        /// </summary>
        public virtual void Dispose()
        {
        }
        public UacInfoArg(RetStructMatrixInfo ret)
        {
            txChannelNum = ret.uacTx.channelNum;
            rxChannelNum = ret.uacRx.channelNum;
        }
    }
}
