/*
 * Turns a RetStructAudioMeterLimit into event data: one transmit level with its minimum and
 * maximum, plus receive-channel values unpacked into four parallel arrays. Index i in each of
 * those arrays describes the same channel. When the source lists no receive channels, all four
 * arrays stay null and rxCount is 0.
 */
using System;
using System.Linq;

namespace CyneTo
{
    public class AudioMeterLimitArg : EventArgs
    {
        public short txDbfs;
        public short txMinDb;
        public short txMaxDb;
        public ushort rxCount;
        public ushort[] rxNo;
        public short[] rxDbfs;
        public short[] rxMinDb;
        public short[] rxMaxDb;

        public AudioMeterLimitArg()
        {        
        }

        ~AudioMeterLimitArg()
        {
            Dispose();        
        }

        public virtual void Dispose()
        {
            rxNo = null;
            rxDbfs = null;
            rxMinDb = null;
            rxMaxDb = null;
        }

        public AudioMeterLimitArg(RetStructAudioMeterLimit ret)
        {
            txDbfs = ret.txDbfs;
            txMinDb = ret.txMinDb;
            txMaxDb = ret.txMaxDb;
            rxCount = (ushort)ret.rxChannels.Count();
            if (rxCount > 0)
            {
                rxNo = new ushort[rxCount];
                rxDbfs = new short[rxCount];
                rxMinDb = new short[rxCount];
                rxMaxDb = new short[rxCount];
            }
            else
            {
                rxNo = null;
                rxDbfs = null;
                rxMinDb = null;
                rxMaxDb = null;
            }
            // Each entry of rxChannels fills one slot in all four arrays, so rxNo[i] names the
            // channel whose level and limits sit at index i.
            for (ushort i = 0; i < rxCount; i++)
            {
                rxNo[i] = ret.rxChannels[i].rxNo;
                rxDbfs[i] = ret.rxChannels[i].dBFS;
                rxMinDb[i] = ret.rxChannels[i].minDb;
                rxMaxDb[i] = ret.rxChannels[i].maxDb;
            }
        }
    }
}
