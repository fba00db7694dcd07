/*
 * Describes a device's routing matrix layout for an event: the maximum channel limits plus, for
 * each transmit and each receive entry, its name, channel count, start and end offsets and a show
 * flag. Entries from RetStructMatrixDesc are unpacked into parallel arrays, so index i of every tx
 * array belongs to the same transmit entry, and likewise for rx. The arrays are always allocated
 * and have zero length when the source list is empty.
 */
using System;
using System.Linq;

namespace CyneTo
{
    public class MatrixDescArg : EventArgs
    {
        // 设备的最大发送通道
        public ushort maxTxChannels;
        // 设备的最大接收通道
        public ushort maxRxChannels;
        // 设备的发送矩阵通道数
        public ushort txCount;
        // 设备的接收矩阵通道数
        public ushort rxCount;
        // 设备的发送通道名称
        public string[] txName;
        // 设备的接收通道名称
        public string[] rxName;
        // 设备的发送通道传输通道数
        public ushort[] txChannelCount;
        // 设备的接收通道传输通道数
        public ushort[] rxChannelCount;
        // 设备的发送通道传输通道起始偏移
        public ushort[] txChannelStart;
        // 设备的接收通道传输通道起始偏移
        public ushort[] rxChannelStart;
        // 设备的发送通道传输通道结束偏移
        public ushort[] txChannelEnd;
        // 设备的接收通道传输通道结束偏移
        public ushort[] rxChannelEnd;
        // 设备的发送通道是否显示矩阵
        public ushort[] txShow;
        // 设备的接收通道是否显示矩阵
        public ushort[] rxShow;

        public MatrixDescArg()
        {
        }

        ~MatrixDescArg()
        {
            Dispose();
        }

        /// <summary>
        /// Releases every array reference. txCount and rxCount keep their old values, so code
        /// reading after Dispose must check the arrays for null.
        /// </summary>
        public virtual void Dispose()
        {
            txName = null;
            txChannelCount = null;
            txChannelStart = null;
            txChannelEnd = null;
            txShow = null;
            rxName = null;
            rxChannelCount = null;
            rxChannelStart = null;
            rxChannelEnd = null;
            rxShow = null;
        }

        public MatrixDescArg(RetStructMatrixDesc stru)
        {
            maxTxChannels = stru.maxTxChannels;
            maxRxChannels = stru.maxRxChannels;
            // The count is the length of the source list cast to ushort. All five tx arrays are
            // sized from it, which lets the loop index them together.
            txCount = (ushort)stru.tx.Count();
            txName = new string[txCount];
            txChannelCount = new ushort[txCount];
            txChannelStart = new ushort[txCount];
            txChannelEnd = new ushort[txCount];
            txShow = new ushort[txCount];
            for (ushort i = 0; i < txCount; i++)
            {
                txName[i] = stru.tx[i].name;
                txChannelCount[i] = stru.tx[i].channelCount;
                txChannelStart[i] = stru.tx[i].channelStart;
                txChannelEnd[i] = stru.tx[i].channelEnd;
                // Exactly "True" or "true" marks the entry as shown (1); anything else, such as
                // "TRUE" or an empty string, gives 0.
                if (stru.tx[i].show == "True" || stru.tx[i].show == "true") { txShow[i] = 1; }
                else { txShow[i] = 0; }
            }
            rxCount = (ushort)stru.rx.Count();
            rxName = new string[rxCount];
            rxChannelCount = new ushort[rxCount];
            rxChannelStart = new ushort[rxCount];
            rxChannelEnd = new ushort[rxCount];
            rxShow = new ushort[rxCount];
            for (ushort i = 0; i < rxCount; i++)
            {
                rxName[i] = stru.rx[i].name;
                rxChannelCount[i] = stru.rx[i].channelCount;
                rxChannelStart[i] = stru.rx[i].channelStart;
                rxChannelEnd[i] = stru.rx[i].channelEnd;
                if (stru.rx[i].show == "True" || stru.rx[i].show == "true") { rxShow[i] = 1; }
                else { rxShow[i] = 0; }
            }
        }
    }
}
