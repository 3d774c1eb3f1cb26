/*
 * Judges link health from how long ago Refresh was last called. A background thread wakes every
 * 100 ms and, once the gap passes 200 ms, 1 s and 3 s, sets PacketTimeout, clears IsConnected and
 * sets IsConnectionExpired in turn. Only Refresh returns all three flags to the healthy state,
 * under lastCheckLock, which the checker also holds so it never sees a half-done refresh. A new
 * instance starts fully timed out, and Terminate makes the thread leave its loop after the current
 * sleep.
 */
using System;
using System.Threading;

namespace PassiveControllerEntities 
{
    public class ConnectionWatchdog
    {
        public ConnectionWatchdog()
        {
            PacketTimeout = true;
            IsConnected = false;
            IsConnectionExpired = true;
            flagTerminationPending = false;
            // Each instance starts its own checker thread, marked as background so it does not
            // keep the process alive.
            Thread thrdBackgroundRefresher = new Thread(new ThreadStart(() =>
            {
                Thread.CurrentThread.IsBackground = true;
                backgroundUpdator();
            }));
            thrdBackgroundRefresher.Start();
        }

        public void Terminate()
        {
            flagTerminationPending = true;
        }

        private object lastCheckLock = new object();
        private DateTime lastCheck 
        {
            get { lock (lastCheckLock) { return _lastCheck; } }
            set { lock (lastCheckLock) { _lastCheck = value; } }
        }
        private DateTime _lastCheck;

        private object packetTimeoutLock = new object();
        public bool PacketTimeout 
        {
            get { lock (packetTimeoutLock) { return _packetTimeout; } }
            private set { lock (packetTimeoutLock) { _packetTimeout = value; } }
        }
        private bool _packetTimeout;

        private object isConnectedLock = new object();
        public bool IsConnected 
        {
            get { lock (isConnectedLock) { return _isConnected; } }
            private set { lock (isConnectedLock) { _isConnected = value; } }
        }
        private bool _isConnected;

        private object isConnectionExpiredLock = new object();
        public bool IsConnectionExpired
        {
            get { lock (isConnectionExpiredLock) { return _isConnectionExpired; } }
            private set { lock (isConnectionExpiredLock) { _isConnectionExpired = value; } }
        }
        private bool _isConnectionExpired;

        /// <summary>
        /// lastCheck's setter takes lastCheckLock again inside this block; that works because C#
        /// locks are re-entrant on the same thread.
        /// </summary>
        public void Refresh()
        {
            lock (lastCheckLock)
            {
                lastCheck = DateTime.Now;
                PacketTimeout = false;
                IsConnected = true;
                IsConnectionExpired = false;
            }
        }

        private void backgroundUpdator()
        {
            while (!flagTerminationPending)
            {
                Thread.Sleep(100); //sleep for 100ms
                lock (lastCheckLock)
                {
                // The field is read directly because the lock is already held. Example: 1.5 s
                // after the last Refresh, PacketTimeout is true and IsConnected false, while
                // IsConnectionExpired waits for 3 s. Before the first Refresh, _lastCheck is
                // DateTime.MinValue, so all three thresholds are exceeded.
                if (DateTime.Now.Subtract(_lastCheck).TotalMilliseconds > 200) 
                { 
                    PacketTimeout = true; 
                }

                if (DateTime.Now.Subtract(_lastCheck).TotalMilliseconds > 1000)
                {
                    IsConnected = false;
                }

                if (DateTime.Now.Subtract(_lastCheck).TotalMilliseconds > 3000)
                {
                    IsConnectionExpired = true;
                }
                }
            }
            flagTerminationPending = false;
        }

        private bool flagTerminationPending;
    }
}
