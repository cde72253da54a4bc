namespace UniLib
{
    /// <summary>
    /// Kind of a PipeData entry: a log line or a message.
    /// </summary>
    public enum MessageType { Log, Message }
}
