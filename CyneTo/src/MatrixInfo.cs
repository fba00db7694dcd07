/*
 * Converts a RetStructMatrixInfo into per-transmit-channel matrix rows for an event. Each
 * MatrixItemArg holds one transmit channel's number, mute and volume, plus its mix states, receive
 * mutes and receive volumes, each as an array with its own count. MatrixInfoArg owns the row array
 * and keeps the number of rows in a private field that GetItemCount exposes.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace CyneTo
{
    public class MatrixItemArg
    {
        public ushort txNo;
        public ushort txMute;
        public short txVolume;
        public ushort mixStateCount;
        public ushort rxMuteCount;
        public ushort rxVolumeCount;
        public ushort[] mixState;
        public ushort[] rxMute;
        public short[] rxVolume;

        public MatrixItemArg()
        {
        }

        ~MatrixItemArg()
        {
            // Clears the row's arrays when the row is collected; the count fields are left as they
            // were.
            mixState = null;
            rxMute = null;
            rxVolume = null;
        }
    }

    public class MatrixInfoArg : EventArgs
    {
        public ushort maxTxChannels;
        public ushort maxRxChannels;
        public MatrixItemArg[] items;
        
        /// <summary>
        /// Number of rows actually built. It can be smaller than the source list because the
        /// constructor caps it at maxTxChannels.
        /// </summary>
        private ushort itemCount = 0;

        public MatrixInfoArg()
        {
        }

        ~MatrixInfoArg()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            for (ushort i = 0; items != null && i < itemCount; i++)
            {
                items[i] = null;
            }
            items = null;
        }

        public MatrixInfoArg(RetStructMatrixInfo ret)
        {
            maxTxChannels = ret.maxTxChannels;
            maxRxChannels = ret.maxRxChannels;
            itemCount = (ushort)ret.matrix.Count();
            // Rows beyond maxTxChannels are dropped: a source with 10 rows and maxTxChannels 8
            // yields itemCount 8, and rows 8 and 9 are never read.
            if (itemCount > maxTxChannels)
            {
                itemCount = maxTxChannels;
            }
            items = new MatrixItemArg[itemCount];
            // All rows are created first, so every slot is non-null before the fill loop below
            // writes into it.
            for (int i = 0; i < itemCount; i++)
            {
                items[i] = new MatrixItemArg();
            }
            for (int i = 0; i < itemCount; i++)
            {
                items[i].txNo = ret.matrix[i].txNo;
                if (ret.matrix[i].txMute == "True" || ret.matrix[i].txMute == "true") { items[i].txMute = 1; }
                else { items[i].txMute = 0; }
                items[i].txVolume = ret.matrix[i].txVolume;
                items[i].mixStateCount = (ushort)ret.matrix[i].mixState.Count();
                items[i].mixState = new ushort[items[i].mixStateCount];
                for (int j = 0; j < ret.matrix[i].mixState.Count(); j++)
                {
                    items[i].mixState[j] = ret.matrix[i].mixState[j];
                }
                // Receive mutes arrive as text; "True" or "true" becomes 1 and any other string
                // becomes 0.
                items[i].rxMuteCount = (ushort)ret.matrix[i].rxMute.Count();
                items[i].rxMute = new ushort[items[i].rxMuteCount];
                for (int j = 0; j < ret.matrix[i].rxMute.Count(); j++)
				{
					if (ret.matrix[i].rxMute[j] == "True" || ret.matrix[i].rxMute[j] == "true") { items[i].rxMute[j] = 1; }
					else { items[i].rxMute[j] = 0; }
				}
                items[i].rxVolumeCount = (ushort)ret.matrix[i].rxVolume.Count();
                items[i].rxVolume = new short[items[i].rxVolumeCount];
                for (int j = 0; j < ret.matrix[i].rxVolume.Count(); j++)
                {
                    items[i].rxVolume[j] = ret.matrix[i].rxVolume[j];
                }
            }
        }

        public ushort GetItemCount()
        {
            return itemCount;
        }
    }
}
