/*
 * Flattens a RetStructDanteState, read from its device, clockBasic, clockParams and audioFormat
 * parts, into one flat set of fields for an event. Text flags become ushort 1 or 0. Clock and
 * format settings stay as the strings the source supplied.
 */
using System;

namespace CyneTo
{
    public class DanteStateArg : EventArgs
    {
        public ushort deviceLock;
        public string uuid;
        public string masterUuid;
        public string grandMasterUuid;
        public ushort isMute;
        public ushort isLocked;
        public string freqPpm;
        public string priority1;
        public string priority2;
        public string domain;
        public string syncInterval;
        public string announceInterval;
        public string ttl;
        public string sampleRate;
        public string encoding;

        public DanteStateArg()
        {
        }

        public DanteStateArg(RetStructDanteState stru)
        {
            // Only the exact strings "True" and "true" count as set, so any other value, including
            // "TRUE", yields 0. The same rule applies to isMute and isLocked below.
            if (stru.device.deviceLock == "True" || stru.device.deviceLock == "true") { deviceLock = 1; }
            else { deviceLock = 0; }
            uuid = stru.clockBasic.uuid;
            masterUuid = stru.clockBasic.masterUuid;
            grandMasterUuid = stru.clockBasic.grandMasterUuid;
            if (stru.clockBasic.isMute == "True" || stru.clockBasic.isMute == "true") { isMute = 1; }
            else { isMute = 0; }
            if (stru.clockBasic.isLocked == "True" || stru.clockBasic.isLocked == "true") { isLocked = 1; }
            else { isLocked = 0; }
            // Passed through unchanged as text; nothing here parses or range-checks these clock
            // values.
            freqPpm = stru.clockBasic.freqPpm;
            priority1 = stru.clockParams.priority1;
            priority2 = stru.clockParams.priority2;
            domain = stru.clockParams.domain;
            syncInterval = stru.clockParams.syncInterval;
            announceInterval = stru.clockParams.announceInterval;
            ttl = stru.clockParams.ttl;
            sampleRate = stru.audioFormat.sampleRate;
            encoding = stru.audioFormat.encoding;
        }
    }
}
