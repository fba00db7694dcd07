/*
 * Copies per-channel transmit and receive level readings from a RetStructAudioMeter into plain
 * short arrays that travel as event data. A list with no entries leaves its array null rather than
 * zero-length, so readers should check the matching count field before indexing.
 */
using System;
using System.Linq;

namespace CyneTo
{
    public class AudioMeterArg : EventArgs
    {
        public ushort txDbCount;
        public short[] txDb;
        public ushort rxDbCount;
        public short[] rxDb;

        public AudioMeterArg()
        {
        }

        ~AudioMeterArg()
        {
            Dispose();
        }

        /// <summary>
        /// Drops both array references, and the finalizer calls this too. The count fields keep
        /// their old values afterward.
        /// </summary>
        public virtual void Dispose()
        {
            txDb = null;
            rxDb = null;
        }

        public AudioMeterArg(RetStructAudioMeter ret)
        {
            txDbCount = (ushort)ret.txDb.Count();
            if (txDbCount > 0)
            {
                txDb = new short[txDbCount];
            }
            else
            {
                txDb = null;
            }
            for (ushort i = 0; i < txDbCount; i++)
            {
                txDb[i] = ret.txDb[i];
            }
            rxDbCount = (ushort)ret.rxDb.Count();
            if (rxDbCount > 0)
            {
                rxDb = new short[rxDbCount];
            }
            else
            {
                rxDb = null;
            }
            for (ushort i = 0; i < rxDbCount; i++)
            {
                rxDb[i] = ret.rxDb[i];
            }
        }
    }
}
