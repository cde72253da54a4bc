/*
 * An IPv4 TCP client that connects with a 30-second timeout, then keeps exactly one receive
 * pending at a time and passes each chunk, decoded as UTF-8, to the _ParseReceivedData delegate.
 * Sends are started asynchronously under the lock inherited from SharedObject, and the dictionary
 * overload turns its data into one JSON line. A timeout, a socket error or a zero-byte read calls
 * Close, which nulls the socket so that State reads Disconnected. Send does nothing useful until
 * Connect has finished.
 */
using System;
using System.Threading;
using System.Text;
using System.Net.Sockets;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace UniLib
{
    public class NetClient : SharedObject, IDisposable
    {
        public enum ConnectState { Disconnected = 0, Connecting, Connected }
        private Socket _clientSocket;
        /// <summary>
        /// There is no message framing: TCP may split or merge writes, so a handler can get part of
        /// a message, or several messages, in one call. Anything longer than 16384 bytes arrives
        /// over several callbacks.
        /// </summary>
        private byte[] _receiveBuffer = new byte[16384];
        protected string _receivedData = string.Empty;
        private bool isConnecting = false;

        public delegate void ParseReceivedDataFunc(string data);
        /// <summary>
        /// Starts as the empty static handler set in the constructor; replace it to consume data.
        /// Set to null, received data is only traced.
        /// </summary>
        public ParseReceivedDataFunc _ParseReceivedData;
        /// <summary>
        /// The checks run in order, so a null socket wins over the connecting flag, and the flag
        /// wins over the socket's own Connected value.
        /// </summary>
        public ConnectState State
        {
            get
            {
                if (_clientSocket == null) return ConnectState.Disconnected;
                if (isConnecting) return ConnectState.Connecting;
                if (_clientSocket.Connected) return ConnectState.Connected;
                return ConnectState.Disconnected;
            }
        }

        public NetClient()
        {
            _ParseReceivedData = ParseReceivedData;
        }


        public async Task Connect(string hostname, int serverPort)
        {
            try
            {
                // Each Connect builds a new socket. NoDelay turns off Nagle batching, so small
                // writes go out at once.
                _clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _clientSocket.NoDelay = true;
                Trace.WriteLine($"Connecting to server......");

                // Makes State report Connecting during the wait; the finally block clears the flag
                // on every exit path.
                isConnecting = true;
                var connectTask = _clientSocket.ConnectAsync(hostname, serverPort);
                var timeoutTask = Task.Delay(30000);
                // On timeout the socket is closed, which also ends the pending connect; State then
                // reads Disconnected.
                if (await Task.WhenAny(connectTask, timeoutTask) == timeoutTask)
                {
                    Trace.WriteLine("Failed to connect to server [TIMEOUT]");
                    Close();
                    return;
                }
                // Awaiting the finished task rethrows a refused or failed connect as a
                // SocketException, which the catch below handles. After ConfigureAwait(false),
                // Connected may run on a thread-pool thread.
                await connectTask.ConfigureAwait(false);
                // Overrides of Connected must call the base version, or no receive is ever posted.
                Connected();
                return;
            }
            catch (SocketException ex)
            {
                Trace.WriteLine("Socket error during connect: " + ex.Message);
                Close();
                return;
            }
            finally{ isConnecting = false; }
        }

        protected virtual void Connected()
        {
            Trace.WriteLine($"Connected to server.");
            BeginReceive();
            Thread.Sleep(30);
        }

        private void BeginReceive()
        {
            try
            {
                // The socket is passed as the async state, so the callback ends the receive on the
                // same socket it began. If Close has already nulled the field, nothing is posted
                // and the loop stops.
                _clientSocket?.BeginReceive(_receiveBuffer, 0, _receiveBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), _clientSocket);
            }
            catch (SocketException ex)
            {
                Trace.WriteLine("Error starting receive: " + ex.Message);
                Close();
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            if (State == ConnectState.Disconnected) return;
            Socket client = (Socket)ar.AsyncState;
            try
            {
                int bytesRead = client.EndReceive(ar);
                // A zero-byte read means the server closed its side.
                if (bytesRead > 0)
                {
                    string data = Encoding.UTF8.GetString(_receiveBuffer, 0, bytesRead);
                    Trace.WriteLine("Received: " + data);
                    // The handler runs on the socket callback thread before the next receive is
                    // posted, so chunks reach it in order, one at a time, and a slow handler holds
                    // up further reads.
                    if (_ParseReceivedData != null) _ParseReceivedData(data);

                    BeginReceive();
                }
                else
                {
                    Trace.WriteLine("Server disconnected.");
                    Close();
                }
            }
            catch (SocketException ex)
            {
                Trace.WriteLine("Error during receive: " + ex.Message);
                Close();
            }
            catch (ObjectDisposedException ex)
            {
                // Close ran on another thread after the state check.
                Trace.WriteLine("Error during receive: " + ex.Message);
            }
        }

        /// <summary>
        /// BeginSend returns before the bytes leave; SendCallback reports the count or the error
        /// later. The lock keeps a send from starting while Close runs.
        /// </summary>
        public void Send(string data)
        {
            lock (_lockObject)
            {
                try
                {
                    // While not connected, the data is dropped with a trace rather than held for
                    // later.
                    if (_clientSocket != null && _clientSocket.Connected)
                    {
                        byte[] sendData = Encoding.UTF8.GetBytes(data);
                        try
                        {
                            _clientSocket.BeginSend(sendData, 0, sendData.Length, SocketFlags.None, new AsyncCallback(SendCallback), _clientSocket);
                        }
                        catch (SocketException ex)
                        {
                            Trace.WriteLine("Error starting send: " + ex.Message);
                            Close();
                        }
                    }
                    else
                    {
                        Trace.WriteLine("Not connected to server.");
                    }
                }
                catch (SocketException e)
                {
                    Trace.WriteLine("Error during send: " + e.Message);
                }
            }
        }

        /// <summary>
        /// A null or empty dictionary sends nothing. Otherwise a newline is added after the JSON,
        /// for example {"cmd":"x"} goes out as {"cmd":"x"} followed by a newline.
        /// </summary>
        public void Send(Dictionary<string, object> data)
        {
            if (data == null || data.Count == 0)
            {
                Trace.WriteLine("No data to send.");
                return;
            }
            try
            {
                string json = JsonConvert.SerializeObject(data);
                Send(json + "\n");
            }
            catch (Exception jsonEx)
            {
                Trace.WriteLine("Error serializing data: " + jsonEx.Message);
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            Socket client = (Socket)ar.AsyncState;
            try
            {
                int bytesSent = client.EndSend(ar);
                Trace.WriteLine(string.Format("Sent {0} bytes.", bytesSent));
            }
            catch (SocketException ex)
            {
                Trace.WriteLine("Error during send: " + ex.Message);
                Close();
            }
            catch (ObjectDisposedException ex)
            {
                Trace.WriteLine("Error during send: " + ex.Message);
            }
        }


        public virtual void Close()
        {
            // A socket callback and the caller's thread may both close at once; the lock lets one
            // shut the socket down and the other find it gone.
            lock (_lockObject)
            {
                try
                {
                    // Shutdown is attempted only on a connected socket; an unconnected one is
                    // simply disposed.
                    if (_clientSocket != null && _clientSocket.Connected)
                    {
                        _clientSocket.Shutdown(SocketShutdown.Both);
                        _clientSocket.Close();
                    }
                    _clientSocket?.Dispose();
                    _clientSocket = null;
                    Trace.WriteLine("Client closed.");
                }
                catch (SocketException ex) { Trace.WriteLine(ex.Message); }
            }
        }
        /// <summary>
        /// Since Connect builds a new socket, the instance can connect again after Dispose.
        /// </summary>
        public void Dispose() { Close(); }

        /// <summary>
        /// The default handler discards data.
        /// </summary>
        private static void ParseReceivedData(string data)
        {

        }
    }
}
