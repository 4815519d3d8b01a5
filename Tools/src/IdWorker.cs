using System;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace Tools
{
    /// <summary>
    /// 雪花ID生成
    /// </summary>
    public class IdWorker
    {
        //2000-01-01 00:00:00 (UTC+8) 的时间戳 946656000000
        public static long Twepoch = 946656000000L;

        //机器ID
        private long WorkerId = 1L;

        //序列数
        private static long Sequence = 0L;

        public static int WorkerIdBits = 5;
        /// <summary>
        /// With 5 bits this is 31, so worker IDs run from 0 to 31.
        /// </summary>
        private static long MaxWorkerId = -1L ^ (-1L << WorkerIdBits);

        public static int SequenceBits = 10;
        private static int WorkerIdShift = IdWorker.SequenceBits;
        /// <summary>
        /// The layout is timestamp above bit 15, worker ID in bits 10 to 14, and sequence in bits 0
        /// to 9.
        /// </summary>
        private static int timestampLeftShift = IdWorker.SequenceBits + IdWorker.WorkerIdBits;
        /// <summary>
        /// With 10 bits this is 1023, so up to 1024 IDs can be made per millisecond.
        /// </summary>
        private static long sequenceMask = -1L ^ (-1L << IdWorker.SequenceBits);

        private static long lastTimestamp = -1L;

        private static readonly object SequenceLock = new object();

        public IdWorker()
        {

        }

        public IdWorker(long workerId)
        {
            if (workerId > MaxWorkerId || workerId < 0)
                throw new ArgumentOutOfRangeException(string.Format("机器ID只能在0至{0}之间", MaxWorkerId));
            this.WorkerId = workerId;
        }

        /// <summary>
        /// 生成新的ID
        /// </summary>
        /// <returns></returns>
        public long NextId()
        {
            lock (SequenceLock)
            {
                long timestamp = this.TimeGen();
                if (IdWorker.lastTimestamp == timestamp)
                {
                    // When the sequence wraps from 1023 back to 0, this waits for the next
                    // millisecond so that no ID is repeated.
                    IdWorker.Sequence = (IdWorker.Sequence + 1) & IdWorker.sequenceMask;
                    if (IdWorker.Sequence == 0)
                    {
                        timestamp = TillNextMillis(IdWorker.lastTimestamp);
                    }
                }
                else
                {
                    IdWorker.Sequence = 0;
                }

                // If the clock moved backwards, this throws instead of making IDs that could
                // collide with earlier ones.
                if (timestamp < lastTimestamp)
                {
                    throw new Exception(string.Format("如果当前时间戳比上一次生成ID时时间戳还小，请重新生成", IdWorker.lastTimestamp - timestamp));
                }

                //记录当前时间戳
                IdWorker.lastTimestamp = timestamp;

                //移位并通过或运算拼接到一起组成64位的ID
                return ((timestamp - IdWorker.Twepoch << IdWorker.timestampLeftShift))
                    | (this.WorkerId << IdWorker.WorkerIdShift)
                    | IdWorker.Sequence;
            }
        }

        private long TillNextMillis(long lastTimestamp)
        {
            long timestamp = TimeGen();
            // This busy-waits and spins the CPU until the millisecond advances.
            while (timestamp <= lastTimestamp)
            {
                timestamp = TimeGen();
            }
            return timestamp;
        }

        private long TimeGen()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        /// <summary>
        /// 反向解析雪花算法ID，看看当前算法生成的ID是否适应业务场景
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(long id)
        {
            string ids = Convert.ToString(id, 2);
            // Drops the low 15 bits, which hold the worker ID and sequence, leaving the
            // milliseconds since Twepoch.
            long time = Convert.ToInt64(ids.Substring(0, ids.Length - WorkerIdBits - SequenceBits), 2);
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddMilliseconds(time + Twepoch);
        }
        /// <summary>
        /// 获取随机种子
        /// </summary>
        /// <returns></returns>
        private static int GetRandomSeed()
        {
            byte[] bytes = new byte[4];
            System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
            rng.GetBytes(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }
        /// <summary>
        /// 用随机数来确定机器码（取值范围：0-31）
        /// </summary>
        /// <returns></returns>
        public static int GetWorkerId()
        {
            System.Random ran = new System.Random(GetRandomSeed());
            // The upper bound is exclusive, so this gives 0 to 31, matching MaxWorkerId.
            return ran.Next(0, 32);
        }

    }
}
