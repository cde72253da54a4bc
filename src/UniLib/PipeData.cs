/*
 * One message record holding a type, its text and a creation time that defaults to when the object
 * was built. ToString gives a log line such as "[14:05:09] [Type] text", using 24-hour time.
 */
using System;

namespace UniLib
{
    public class PipeData
    {
        public MessageType Type { get; set; }
        public string Content { get; set; }
        public DateTime Timestamp { get; set; } = DateTime.Now;

        public PipeData() { }
        public PipeData(MessageType type, string content)
        {
            Type = type;
            Content = content;
        }
        public override string ToString() { return $"[{Timestamp:HH:mm:ss}] [{Type}] {Content}"; }

    }
}
