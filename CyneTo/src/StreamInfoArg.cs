/*
 * Extracts the transmit and receive stream lists from a RetStructMatrixInfo into event data,
 * keeping every value as text. Each direction is stored as five parallel arrays, so index i of
 * txStreamNo, txStreamIndex, txName, txType and txChannelNum all describe the same transmit
 * stream, and likewise for rx. An empty list leaves its five arrays null and its item count 0.
 */
using System;
using System.Linq;

namespace CyneTo
{
    public class StreamInfoArg : EventArgs
    {
        public ushort txItemCount;
        public string[] txStreamNo;
        public string[] txStreamIndex;
        public string[] txName;
        public string[] txType;
        public string[] txChannelNum;

        public ushort rxItemCount;
        public string[] rxStreamNo;
        public string[] rxStreamIndex;
        public string[] rxName;
        public string[] rxType;
        public string[] rxChannelNum;

        public StreamInfoArg()
        {
        }

        ~StreamInfoArg()
        {
            Dispose();
        }

        /// <summary>
        /// Nulls all ten arrays but leaves the item counts unchanged, so a reader after Dispose
        /// must test the arrays rather than the counts.
        /// </summary>
        public virtual void Dispose()
        {
            txStreamNo = null;
            txStreamIndex = null;
            txName = null;
            txType = null;
            txChannelNum = null;
            rxStreamNo = null;
            rxStreamIndex = null;
            rxName = null;
            rxType = null;
            rxChannelNum = null;
        }

        public StreamInfoArg(RetStructMatrixInfo ret)
        {
            // The length of streamTx, cast to ushort, sizes every tx array and bounds the copy
            // loop below.
            txItemCount = (ushort)ret.streamTx.Count();
            if (txItemCount > 0)
            {
                txStreamNo = new string[txItemCount];
                txStreamIndex = new string[txItemCount];
                txName = new string[txItemCount];
                txType = new string[txItemCount];
                txChannelNum = new string[txItemCount];

            }
            else
            {
                txStreamNo = null;
                txStreamIndex = null;
                txName = null;
                txType = null;
                txChannelNum = null;
            }
            
            // With txItemCount 0 the arrays are null, but this loop does not run, so nothing is
            // indexed.
            for (ushort i = 0; i < txItemCount; i++)
            {
                txStreamNo[i] = ret.streamTx[i].streamNo;
                txStreamIndex[i] = ret.streamTx[i].streamIndex;
                txName[i] = ret.streamTx[i].name;
                txType[i] = ret.streamTx[i].type;
                txChannelNum[i] = ret.streamTx[i].channelNum;
            }
            rxItemCount = (ushort)ret.streamRx.Count();
            if (rxItemCount > 0)
            {
                rxStreamNo = new string[rxItemCount];
                rxStreamIndex = new string[rxItemCount];
                rxName = new string[rxItemCount];
                rxType = new string[rxItemCount];
                rxChannelNum = new string[rxItemCount];

            }
            else
            {
                rxStreamNo = null;
                rxStreamIndex = null;
                rxName = null;
                rxType = null;
                rxChannelNum = null;
            }
            // Performs the same copy for the receive side, driven by rxItemCount and guarded by
            // the same zero-count rule.
            for (ushort i = 0; i < rxItemCount; i++)
            {
                rxStreamNo[i] = ret.streamRx[i].streamNo;
                rxStreamIndex[i] = ret.streamRx[i].streamIndex;
                rxName[i] = ret.streamRx[i].name;
                rxType[i] = ret.streamRx[i].type;
                rxChannelNum[i] = ret.streamRx[i].channelNum;
            }
        }
    }
}
