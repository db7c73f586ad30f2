using System;
using System.Collections.Generic;
using System.Threading;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
    /// <summary>
    /// Thread-safe caching and lookup of replies to ISL messages. Persists across connections because some
    /// POS's connect to us multiple times when there is another client which isn't in use.
    /// </summary>
    public class ISLMessageCache
    {
        class ISLMessageEntry
        {
            public ManualResetEvent waitHandle;
            public ISLMessage replyMessage;
            public DateTime replyExpires = DateTime.MinValue;

            public ISLMessageEntry()
            {
                waitHandle = new ManualResetEvent(false);
            }
        }

        /// <summary>
        /// One table of 100 slots per message Id, indexed by application sequence number; other
        /// sequence numbers are never cached.
        /// </summary>
        Dictionary<string, ISLMessageEntry[]> _tables = new Dictionary<string, ISLMessageEntry[]>();

        ISLMessageEntry[] GetTable(ISLMessage msg)
        {
            ISLMessageEntry[] table;
            // Only the lookup and creation of tables is locked; reads and writes of entries are
            // not.
            lock (this)
            {
                if (!_tables.TryGetValue(msg.Id, out table))
                {
                    table = _tables[msg.Id] = new ISLMessageEntry[100];
                }
            }
            return table;
        }

        static bool IsInRange(ISLMessageEntry[] table, ISLMessage msg)
        {
            return msg.AppSeqNumber >= 0 && msg.AppSeqNumber < table.Length;
        }

        /// <summary>
        /// Get a message for replay to a POS, if the replyExpires time has not passed.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public ISLMessage GetReplyMessage(ISLMessage msg)
        {
            // Only retransmitted requests are answered from the cache.
            if (!msg.RetransmitFlag)
                return null;
            var tbl = GetTable(msg);
            if (!IsInRange(tbl, msg))
                return null;
            var entry = tbl[msg.AppSeqNumber];
            if (entry == null)
                return null;
            if (entry.replyExpires <= DateTime.UtcNow)
                return null;
            // Waits up to 60 seconds for a reply still being prepared, then gives up with null.
            if (!entry.waitHandle.WaitOne(60000))
                return null;
            return entry.replyMessage;
        }

        /// <summary>
        /// Invalidate any cached reply to the original message
        /// </summary>
        /// <param name="msg"></param>
        public void BeginNewMessage(ISLMessage msg)
        {
            var tbl = GetTable(msg);
            if (!IsInRange(tbl, msg))
                return;
            var entry = tbl[msg.AppSeqNumber];
            if (entry == null)
            {
                entry = tbl[msg.AppSeqNumber] = new ISLMessageEntry();
            }
            // Resets the entry so a retransmit arriving during processing waits for the new reply
            // rather than receiving the old one.
            entry.waitHandle.Reset();
            entry.replyExpires = DateTime.UtcNow.AddMinutes(3);
            entry.replyMessage = null;
        }

        public void CancelNewMessage(ISLMessage msg)
        {
            var tbl = GetTable(msg);
            if (!IsInRange(tbl, msg))
                return;
            var entry = tbl[msg.AppSeqNumber];
            if (entry == null)
            {
                entry = tbl[msg.AppSeqNumber] = new ISLMessageEntry();
            }
            // Expiring the entry and then signalling releases any waiters, who receive a null
            // reply.
            entry.replyExpires = DateTime.MinValue;
            entry.waitHandle.Set();
        }

        /// <summary>
        /// Store a reply to a message and make it available for three minutes
        /// </summary>
        /// <param name="msg"></param>
        public void StoreReply(ISLMessage msg)
        {
            var tbl = GetTable(msg);
            if (!IsInRange(tbl, msg))
                return;
            var entry = tbl[msg.AppSeqNumber];
            if (entry == null)
            {
                entry = tbl[msg.AppSeqNumber] = new ISLMessageEntry();
            }
            entry.replyMessage = msg;
            // A stored reply can be replayed for three minutes.
            entry.replyExpires = DateTime.UtcNow.AddMinutes(3);
            entry.waitHandle.Set();
        }
    }
}
