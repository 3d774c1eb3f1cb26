/*
 * Starts the companion MAPM program if needed and streams voltage, current and PicoConnected
 * readings from it over a local named pipe into Windows Forms events. MapmLauncher holds one
 * static MapmClientService: StartAsync launches or raises the process, disposes any previous
 * service, and wires the new service's events to its own static events. MapmClientService runs a
 * background reconnect loop. It opens a MapmIpcClient, reads one snapshot, then either polls on an
 * interval or subscribes to pushed updates, marshalling each snapshot onto the UI thread.
 * MapmIpcClient exchanges newline-delimited JSON, and MapmHost is an instance wrapper that relays
 * the launcher's static events.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MAPM
{
    /// <summary>
    /// One reading as deserialized from MAPM's JSON; Newtonsoft matches the JSON keys to these
    /// property names, ignoring case.
    /// </summary>
    public sealed class MapmSnapshot
    {
        public double VoltageAB { get; set; }
        public double VoltageBC { get; set; }
        public double VoltageAC { get; set; }
        public double CurrentA { get; set; }
        public double CurrentB { get; set; }
        public double CurrentC { get; set; }
        public bool PicoConnected { get; set; }
        public DateTime TimestampUtc { get; set; }
    }

    /// <summary>
    /// Request body; in this code Op carries the command name, either GetSnapshot or Subscribe.
    /// </summary>
    public sealed class MapmRequest
    {
        public string Op { get; set; }
    }

    /// <summary>
    /// Reply to a request; Data is used only when Ok is true and Data is not null.
    /// </summary>
    public sealed class MapmResponse<T>
    {
        public bool Ok { get; set; }
        public string Error { get; set; }
        public T Data { get; set; }
    }

    /// <summary>
    /// Message pushed during a subscription; Event names its kind, and only SnapshotUpdated is
    /// acted on.
    /// </summary>
    public sealed class MapmEvent<T>
    {
        public bool Ok { get; set; }
        public string Event { get; set; }
        public T Data { get; set; }
    }

    public static class MapmLauncher
    {
        // Path to MAPM.exe
        public const string MapmExePath = @"C:\Program Files (x86)\MAPM\MAPM.exe";

        /// <summary>
        /// The single live client service shared by every caller; StartAsync replaces it, and Stop
        /// disposes and clears it.
        /// </summary>
        private static MapmClientService _clientService;

        // Public events exposed to PQ app
        public static event Action<MapmSnapshot> SnapshotUpdated;
        /// <summary>
        /// Raised by the forwarding lambdas in StartAsync on whatever thread the service raised its
        /// own event, normally the UI thread.
        /// </summary>
        public static event Action<bool> PicoConnectedChanged;

        // Win32 for bringing to foreground
        private static class NativeMethods
        {
            /// <summary>
            /// user32 calls used only by BringToFront.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            internal static extern bool SetForegroundWindow(IntPtr hWnd);

            [System.Runtime.InteropServices.DllImport("user32.dll")]
            internal static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        }

        /// <summary>
        /// Show command that restores a minimized window to its previous size and position.
        /// </summary>
        private const int SW_RESTORE = 9;

        /// <summary>
        /// Start MAPM.exe (if needed) and connect to it via named pipe.
        /// </summary>
        public static async Task StartAsync(Control uiControl, string pipeName, int pollIntervalMs = 0)
        {
            // Checked even when MAPM is already running, so a missing executable fails the call
            // before any process lookup.
            if (!File.Exists(MapmExePath))
                throw new InvalidOperationException("Cannot find MAPM.exe at " + MapmExePath);

            // เริ่ม MAPM.exe ถ้ายังไม่รัน
            // Start MAPM.exe if it's not running.
            var existing = Process.GetProcessesByName("MAPM");
            // If several MAPM processes exist, only the first one found is used.
            Process proc = existing.FirstOrDefault();

            if (proc == null)
            {
                // Process.Start can return null when no new process is started, hence the check
                // below.
                proc = Process.Start(new ProcessStartInfo
                {
                    FileName = MapmExePath,
                    UseShellExecute = true
                });

                if (proc == null)
                    throw new InvalidOperationException("Failed to start MAPM.exe");

                // Gives a newly started process up to 5000 ms to show a window. The wait ends
                // silently on timeout or process exit, and the pipe loop retries anyway if the
                // server is not ready.
                await WaitForMainWindowAsync(proc, 5000);
            }
            else
            {
                // An already running instance is only brought forward, not restarted.
                BringToFront(proc);
            }

            // Any previous service is disposed first, so only one loop started by the launcher
            // runs at a time.
            if (_clientService != null)
                _clientService.Dispose();

            _clientService = new MapmClientService(pipeName, uiControl, pollIntervalMs);
            // The lambdas read the static events when they are raised, so handlers added to
            // MapmLauncher after this point still receive snapshots.
            _clientService.SnapshotUpdated += snap => SnapshotUpdated?.Invoke(snap);
            _clientService.PicoConnectedChanged += connected => PicoConnectedChanged?.Invoke(connected);
            // Start returns at once; connecting happens on a background task.
            _clientService.Start();
        }

        /// <summary>
        /// Put the MAPM app in forcground.
        /// </summary>
        private static void BringToFront(Process proc)
        {
            // A process that has no window yet has a zero handle and is left alone.
            if (proc.MainWindowHandle == IntPtr.Zero) return;
            // Restored first so a minimized window is visible before it is given focus.
            NativeMethods.ShowWindowAsync(proc.MainWindowHandle, SW_RESTORE);
            NativeMethods.SetForegroundWindow(proc.MainWindowHandle);
        }

        /// <summary>
        /// Waits up to the timeout for the MAPM application to show its main window.
        /// </summary>
        private static async Task WaitForMainWindowAsync(Process proc, int timeoutMs)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            // Polls every 100 ms. Refresh is needed because Process caches MainWindowHandle and
            // would keep returning the first value read.
            while (proc.MainWindowHandle == IntPtr.Zero &&
                   !proc.HasExited &&
                   sw.ElapsedMilliseconds < timeoutMs)
            {
                await Task.Delay(100);
                proc.Refresh();
            }
        }

        /// <summary>
        /// Kills the MAPM application.
        /// </summary>
        public static void KillLauncher()
        {
            try
            {
                // Kills every process named MAPM, not only one started here. It does not stop the
                // client service, whose loop keeps retrying the pipe.
                var procs = Process.GetProcessesByName("MAPM");
                foreach (var p in procs)
                {
                    p.Kill();
                    // Waits for each process to exit before moving to the next, so the call blocks
                    // until all are gone. An exception on any process skips the remaining ones.
                    p.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to kill MAPM: " + ex.Message);
            }
        }

        /// <summary>
        /// Stops the MAPM client service and clears the instance
        /// </summary>
        public static void Stop()
        {
            // Calling this when nothing was started does nothing, because the null-conditional
            // skips Dispose.
            _clientService?.Dispose();
            _clientService = null;
        }
    }

    // === Wrapper ===
    public class MapmHost : IDisposable
    {
        /// <summary>
        /// Control whose thread receives the events; it is required.
        /// </summary>
        private readonly Control _uiControl;
        private readonly string _pipeName;
        private readonly int _pollIntervalMs;
        /// <summary>
        /// Once Dispose sets this, StartAsync throws and Stop returns without effect.
        /// </summary>
        private bool _disposed;

        // Events
        public event Action<MapmSnapshot> SnapshotUpdated;
        public event Action<bool> PicoConnectedChanged;

        public MapmHost(Control uiControl, string pipeName, int pollIntervalMs = 0)
        {
            _uiControl = uiControl ?? throw new ArgumentNullException(nameof(uiControl));
            // Only null is rejected here; a blank pipe name is rejected later by
            // MapmClientService.
            _pipeName = pipeName ?? throw new ArgumentNullException(nameof(pipeName));
            _pollIntervalMs = pollIntervalMs;
        }

        public async Task StartAsync()
        {
            ThrowIfDisposed();

            // ลงทะเบียน event ก่อน
            MapmLauncher.SnapshotUpdated += OnSnapshotUpdatedInternal;
            // Handlers are attached before starting so the first snapshot raised by the new
            // service is not missed. Each call adds another pair of handlers and Stop removes one
            // pair, so the two calls should be paired.
            MapmLauncher.PicoConnectedChanged += OnPicoConnectedInternal;

            // Exceptions from the launcher, such as a missing MAPM.exe, propagate to the caller
            // with the handlers still attached.
            await MapmLauncher.StartAsync(_uiControl, _pipeName, _pollIntervalMs);
        }

        public void Stop()
        {
            if (_disposed) return;

            // Detaches this host before stopping so no further events reach its subscribers.
            MapmLauncher.SnapshotUpdated -= OnSnapshotUpdatedInternal;
            MapmLauncher.PicoConnectedChanged -= OnPicoConnectedInternal;

            // MapmLauncher state is static, so this stops the one shared service even if another
            // host started it.
            MapmLauncher.Stop();
        }

        private void OnSnapshotUpdatedInternal(MapmSnapshot snap)
        {
            // สำรองถ้า UI เรียกตรง เราพาไป UI ให้เองเบาๆ
            if (_uiControl.InvokeRequired)
            {
                // BeginInvoke queues the call without waiting, so the raising thread is never held
                // up by UI handlers.
                _uiControl.BeginInvoke(new Action(() =>
                {
                    SnapshotUpdated?.Invoke(snap);
                }));
            }
            else
            {
                // Already on the UI thread, which is the usual case because MapmClientService
                // normally raises its events inside its own BeginInvoke.
                SnapshotUpdated?.Invoke(snap);
            }
        }

        private void OnPicoConnectedInternal(bool connected)
        {
            // Same marshalling rule as for snapshots.
            if (_uiControl.InvokeRequired)
            {
                _uiControl.BeginInvoke(new Action(() =>
                {
                    PicoConnectedChanged?.Invoke(connected);
                }));
            }
            else
            {
                PicoConnectedChanged?.Invoke(connected);
            }
        }

        private void ThrowIfDisposed()
        {
            if (_disposed) throw new ObjectDisposedException(nameof(MapmHost));
        }

        public void Dispose()
        {
            if (_disposed) return;
            // Stop runs before the flag is set, because Stop returns early once _disposed is true.
            Stop();
            _disposed = true;
        }
    }

    /// <summary>
    /// Owns the reconnect loop for one pipe name; instances are created and replaced by
    /// MapmLauncher.
    /// </summary>
    public sealed class MapmClientService : IDisposable
    {
        private readonly string _pipeName;
        private readonly Control _ui;
        private readonly int _pollIntervalMs;

        /// <summary>
        /// Non-null while a loop is running. Each Start creates a fresh source, so a cancelled
        /// token is never reused.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Last PicoConnected value reported. Null means nothing has been reported yet, so the
        /// first snapshot always raises PicoConnectedChanged; the value is not reset on reconnect.
        /// </summary>
        private bool? _lastPico = null;
        /// <summary>
        /// True between a successful pipe connect and the next error or Stop; written only from the
        /// background loop and from Stop.
        /// </summary>
        private bool _connected = false;

        public event Action<MapmSnapshot> SnapshotUpdated;
        public event Action<bool> PicoConnectedChanged;

        public MapmClientService(string pipeName, Control uiContextControl, int pollIntervalMs = 0)
        {
            // A blank pipe name counts as missing and throws ArgumentNullException.
            if (string.IsNullOrWhiteSpace(pipeName)) throw new ArgumentNullException(nameof(pipeName));
            if (uiContextControl == null) throw new ArgumentNullException(nameof(uiContextControl));

            _pipeName = pipeName;
            _ui = uiContextControl;
            _pollIntervalMs = pollIntervalMs;
        }

        public void Start()
        {
            Console.WriteLine($"[CLIENT] Starting MAPM client service for pipe: {_pipeName}");
            // A positive interval selects polling, while zero or a negative value selects the
            // pushed subscription.
            Console.WriteLine($"[CLIENT] Mode: {(_pollIntervalMs > 0 ? $"Polling ({_pollIntervalMs}ms)" : "Subscription")}");

            // Stop runs first so that calling Start twice cancels the old loop instead of leaving
            // two running.
            Stop();
            _cts = new CancellationTokenSource();
            // Fire-and-forget: the loop's task is not stored, so the token captured here is the
            // only way to end it.
            _ = Task.Run(() => LoopAsync(_cts.Token));
        }

        public void Stop()
        {
            if (_cts != null)
            {
                Console.WriteLine("[CLIENT] Stopping client service...");
                // Cancel can throw if a registered callback throws; that is ignored so the source
                // is always disposed and cleared.
                try { _cts.Cancel(); } catch { }
                _cts.Dispose();
                _cts = null;
                // The loop may still be finishing its current await after this and notices
                // cancellation at its next check.
                _connected = false;
            }
        }

        private async Task LoopAsync(CancellationToken ct)
        {
            // Counts consecutive failures only; it is reset to zero after each successful connect
            // and used to size the retry delay.
            int attemptCount = 0;

            while (!ct.IsCancellationRequested)
            {
                MapmIpcClient client = null;
                try
                {
                    attemptCount++;
                    Console.WriteLine($"[CLIENT] Connection attempt #{attemptCount} to {_pipeName}...");

                    client = new MapmIpcClient(_pipeName);
                    // Throws TimeoutException after 5000 ms if no server is listening on the pipe.
                    await client.ConnectAsync(5000);
                    Console.WriteLine($"[CLIENT] ✅ Connected successfully on attempt #{attemptCount}!");
                    _connected = true;
                    attemptCount = 0; // Reset counter on success

                    // Get initial snapshot
                    Console.WriteLine($"[CLIENT] Requesting initial snapshot...");
                    // One request-response snapshot is taken before either mode, so the UI has
                    // values immediately even in subscription mode.
                    var snapshot = await client.GetSnapshotAsync();
                    Console.WriteLine($"[CLIENT] ✅ Initial snapshot received: VA={snapshot.VoltageAB:F1}V, Pico={snapshot.PicoConnected}");
                    FireSnapshot(snapshot);

                    if (_pollIntervalMs > 0)
                    {
                        // Periodic polling mode
                        Console.WriteLine($"[CLIENT] Starting polling mode (every {_pollIntervalMs}ms)");
                        // Returns when a poll fails, which drops to the finally below; the client
                        // is disposed and the loop reconnects.
                        await RunPollingMode(client, ct);
                    }
                    else
                    {
                        // Subscription mode - persistent connection
                        Console.WriteLine($"[CLIENT] Starting subscription mode");
                        // Returns when the pushed stream ends or fails; the client is then
                        // disposed and the loop reconnects.
                        await RunSubscriptionMode(client, ct);
                    }
                }
                catch (TimeoutException ex)
                {
                    // Timeouts are counted like other failures and lead to the same backoff.
                    Console.WriteLine($"[CLIENT] ❌ Connection timeout on attempt #{attemptCount}: {ex.Message}");
                    _connected = false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"[CLIENT] ❌ Connection error on attempt #{attemptCount}: {ex.GetType().Name}: {ex.Message}");
                    _connected = false;
                }
                finally
                {
                    if (client != null)
                    {
                        // Each attempt gets a new MapmIpcClient, and the old pipe is always
                        // disposed before retrying.
                        client.Dispose();
                        Console.WriteLine($"[CLIENT] Client disposed");
                    }
                }

                // Wait before retry (linear backoff, capped at 5 seconds)
                if (!ct.IsCancellationRequested)
                {
                    // Example: after a good session ends, attemptCount is 0 and the wait is 1000
                    // ms. Failing attempts 1, 2 and 3 wait 1500, 2000 and 2500 ms, and from the
                    // 8th attempt on the wait stays at 5000 ms.
                    int delayMs = Math.Min(1000 + (attemptCount * 500), 5000);
                    Console.WriteLine($"[CLIENT] Retrying in {delayMs}ms...");
                    // A cancel during this wait makes Task.Delay throw TaskCanceledException,
                    // which leaves the method at once without the closing log line.
                    await Task.Delay(delayMs, ct);
                }
            }

            Console.WriteLine("[CLIENT] Connection loop ended");
        }

        private async Task RunPollingMode(MapmIpcClient client, CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                try
                {
                    // Each poll is a full request-response exchange on the same connection.
                    var snap = await client.GetSnapshotAsync();
                    FireSnapshot(snap);

                    // Log only when the current second is a multiple of 10
                    if (DateTime.Now.Second % 10 == 0)
                    {
                        // With a 1000 ms interval this logs about once in ten polls; with shorter
                        // intervals, several polls can fall in the same second and all of them
                        // log.
                        Console.WriteLine($"[CLIENT] Poll: VA={snap.VoltageAB:F1}V, Pico={snap.PicoConnected}");
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"[CLIENT] Polling error: {ex.Message}");
                    // Any failure is treated as a lost connection.
                    break; // Connection lost, exit to reconnect
                }

                // This delay is outside the try, so a cancel during it throws out of
                // RunPollingMode. LoopAsync logs that as a connection error, and then its loop
                // condition stops.
                await Task.Delay(_pollIntervalMs, ct);
            }
        }

        private async Task RunSubscriptionMode(MapmIpcClient client, CancellationToken ct)
        {
            try
            {
                // Awaits until the read loop inside the client ends. The callback runs on that
                // read thread, and FireSnapshot moves the work to the UI thread.
                await client.StartSubscriptionAsync(snapshot =>
                {
                    FireSnapshot(snapshot);

                    // Log only when the current second is a multiple of 10 to avoid spam
                    if (DateTime.Now.Second % 10 == 0)
                    {
                        Console.WriteLine($"[CLIENT] Subscription: VA={snapshot.VoltageAB:F1}V, Pico={snapshot.PicoConnected}");
                    }
                }, ct);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so that LoopAsync simply reconnects.
                Console.WriteLine($"[CLIENT] Subscription error: {ex.Message}");
            }
        }

        private void FireSnapshot(MapmSnapshot s)
        {
            if (s == null) return;
            // Read now so the value checked later on the UI thread is the one from this snapshot.
            var picoNow = s.PicoConnected;

            // Always use BeginInvoke to avoid blocking
            if (_ui.IsHandleCreated && !_ui.IsDisposed)
            {
                try
                {
                    // Queued on the UI thread, where the snapshot event and the PicoConnected
                    // check run back to back, so PicoConnectedChanged follows the snapshot it came
                    // from.
                    _ui.BeginInvoke(new Action(() =>
                    {
                        SnapshotUpdated?.Invoke(s);
                        MaybeFirePicoChanged(picoNow);
                    }));
                }
                catch (ObjectDisposedException)
                {
                    // Form disposed, ignore
                }
                catch (InvalidOperationException)
                {
                    // Control handle not ready, fire directly as fallback
                    SnapshotUpdated?.Invoke(s);
                    // Fallback for when BeginInvoke refuses because the handle is not ready; the
                    // handlers then run on the background thread.
                    MaybeFirePicoChanged(picoNow);
                }
            }
            else
            {
                // No valid UI to invoke on, fire directly (will run on current thread)
                SnapshotUpdated?.Invoke(s);
                // Handlers run on the calling background thread here, so subscribers cannot assume
                // they are on the UI thread.
                MaybeFirePicoChanged(picoNow);
            }
        }

        private void MaybeFirePicoChanged(bool current)
        {
            // Example: readings true, true, false, false, true raise PicoConnectedChanged three
            // times, with true, false, true.
            if (_lastPico == null || _lastPico.Value != current)
            {
                _lastPico = current;
                Console.WriteLine($"[CLIENT] PicoScope status changed: {current}");
                PicoConnectedChanged?.Invoke(current);
            }
        }

        /// <summary>
        /// Reports the last state written by the loop; it does not probe the pipe.
        /// </summary>
        public bool IsConnected => _connected;

        public void Dispose()
        {
            Console.WriteLine("[CLIENT] Disposing client service");
            // Dispose only cancels the loop; the loop's current MapmIpcClient is disposed by the
            // loop itself as it unwinds.
            Stop();
        }
    }

    /// <summary>
    /// One pipe connection to MAPM, used in this order: construct, ConnectAsync, then
    /// GetSnapshotAsync or StartSubscriptionAsync, then Dispose. The reader and writer share one
    /// pipe, so only one exchange may use it at a time.
    /// </summary>
    public sealed class MapmIpcClient : IDisposable
    {
        private readonly string _pipeName;
        /// <summary>
        /// Null until ConnectAsync succeeds, and reset to null if it fails; the request methods
        /// check it.
        /// </summary>
        private NamedPipeClientStream _pipe;
        private StreamReader _reader;
        private StreamWriter _writer;

        public MapmIpcClient(string pipeName)
        {
            _pipeName = pipeName;
        }

        public async Task ConnectAsync(int timeoutMs)
        {
            try
            {
                Console.WriteLine($"[CLIENT] Attempting to connect to pipe: {_pipeName}");

                // Direction.InOut for duplex communication
                _pipe = new NamedPipeClientStream(
                    ".",
                    _pipeName,
                    PipeDirection.InOut,
                    PipeOptions.Asynchronous);

                // The timeout is implemented as a cancellation token, and a cancel is rethrown as
                // TimeoutException so callers can tell it apart from other failures.
                using (var cts = new CancellationTokenSource(timeoutMs))
                {
                    try
                    {
                        await _pipe.ConnectAsync(cts.Token);
                    }
                    catch (OperationCanceledException)
                    {
                        throw new TimeoutException($"MAPM pipe connect timeout after {timeoutMs}ms.");
                    }
                }

                if (!_pipe.IsConnected)
                    throw new InvalidOperationException("Pipe connection failed - pipe is not connected after ConnectAsync completed");

                Console.WriteLine($"[CLIENT] Successfully connected to pipe: {_pipeName}");

                // Don't use 'using' - these streams need to stay open for the lifetime of the client
                _reader = new StreamReader(_pipe, Encoding.UTF8, false, 4096, true);
                // Writes UTF-8 without a byte order mark, so the first JSON line begins with its
                // opening brace. AutoFlush sends each line immediately instead of leaving it in
                // the 4096-byte buffer, which a request-response exchange needs. Both streams
                // leave the pipe open, and the pipe is disposed separately.
                _writer = new StreamWriter(_pipe, new UTF8Encoding(false), 4096, true) { AutoFlush = true };

                Console.WriteLine($"[CLIENT] Reader and writer streams created successfully");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"[CLIENT] Connection failed: {ex.GetType().Name}: {ex.Message}");
                // Clean up on failure
                try { _pipe?.Dispose(); } catch { }
                _pipe = null;
                // Rethrown with its original type, so LoopAsync still sees a TimeoutException.
                throw;
            }
        }

        public async Task<MapmSnapshot> GetSnapshotAsync()
        {
            // Also rejects a client whose ConnectAsync failed, since that leaves _pipe null.
            if (_pipe == null || !_pipe.IsConnected)
                throw new InvalidOperationException("Client is not connected to MAPM");

            try
            {
                // Newtonsoft writes unindented JSON, so the request is a single line such as
                // {"Op":"GetSnapshot"}; the newline from WriteLineAsync marks the end of the
                // message.
                var request = new MapmRequest { Op = "GetSnapshot" };
                string json = JsonConvert.SerializeObject(request);
                System.Console.WriteLine("[CLIENT] Sending request: " + json);

                // Send request
                await _writer.WriteLineAsync(json);

                // Read response
                string line = await _reader.ReadLineAsync();
                // ReadLineAsync returns null at end of stream, meaning MAPM closed the pipe.
                if (line == null)
                    throw new InvalidOperationException("Received null response from MAPM");

                System.Console.WriteLine("[CLIENT] Received response: " + line);

                var response = JsonConvert.DeserializeObject<MapmResponse<MapmSnapshot>>(line);
                if (response == null)
                    throw new InvalidOperationException("Failed to deserialize response from MAPM");

                // A reply with Ok false becomes an exception carrying MAPM's Error text.
                if (!response.Ok)
                    throw new InvalidOperationException("MAPM returned error: " + response.Error);

                if (response.Data == null)
                    throw new InvalidOperationException("MAPM returned null data");

                return response.Data;
            }
            catch (Exception ex)
            {
                Console.WriteLine("[CLIENT] GetSnapshot error: " + ex.Message);
                // Logged and rethrown; callers treat any failure as a lost connection.
                throw;
            }
        }

        public Task StartSubscriptionAsync(Action<MapmSnapshot> onUpdate, CancellationToken ct)
        {
            if (onUpdate == null) throw new ArgumentNullException(nameof(onUpdate));
            if (_pipe == null || !_pipe.IsConnected)
                throw new InvalidOperationException("Client is not connected to MAPM");

            // The whole exchange runs on a thread pool task. If ct is already cancelled, the task
            // is cancelled before the delegate starts and nothing is sent.
            return Task.Run(async () =>
            {
                try
                {
                    var req = new MapmRequest { Op = "Subscribe" };
                    var json = JsonConvert.SerializeObject(req);
                    Console.WriteLine($"[CLIENT] Sending subscription request: {json}");

                    await _writer.WriteLineAsync(json);

                    // Main subscription loop - keep reading while connected
                    using (ct.Register(() => { try { _pipe.Dispose(); } catch { } }))
                    while (!ct.IsCancellationRequested && _pipe.IsConnected)
                    {
                        string line = null;
                        try
                        {
                            // ReadLineAsync takes no token, so a cancel closes the pipe, which
                            // ends the pending read.
                            line = await _reader.ReadLineAsync();
                        }
                        catch (Exception readEx)
                        {
                            Console.WriteLine($"[CLIENT] Read error in subscription: {readEx.Message}");
                            break;
                        }

                        if (line == null)
                        {
                            Console.WriteLine($"[CLIENT] Received null line, connection may be closed");
                            break;
                        }

                        try
                        {
                            // Try to deserialize as event first, then as response
                            MapmEvent<MapmSnapshot> ev = null;
                            try
                            {
                                // Newtonsoft fills only matching properties, so almost any JSON
                                // object deserializes into an event; the Ok, Event and Data checks
                                // below decide whether it really is one.
                                ev = JsonConvert.DeserializeObject<MapmEvent<MapmSnapshot>>(line);
                            }
                            catch { }

                            if (ev != null && ev.Ok && ev.Event == "SnapshotUpdated" && ev.Data != null)
                            {
                                Console.WriteLine($"[CLIENT] Received event: VA={ev.Data.VoltageAB:F1}V, Pico={ev.Data.PicoConnected}");
                                onUpdate.Invoke(ev.Data);
                            }
                            else
                            {
                                // Try as regular response (for initial response)
                                MapmResponse<MapmSnapshot> resp = null;
                                try
                                {
                                    // Fallback for plain response lines, such as a reply to the
                                    // Subscribe request. Lines that fit neither shape, or that
                                    // carry Ok false, are dropped without notice.
                                    resp = JsonConvert.DeserializeObject<MapmResponse<MapmSnapshot>>(line);
                                }
                                catch { }

                                if (resp != null && resp.Ok && resp.Data != null)
                                {
                                    Console.WriteLine($"[CLIENT] Received response: VA={resp.Data.VoltageAB:F1}V, Pico={resp.Data.PicoConnected}");
                                    onUpdate.Invoke(resp.Data);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions thrown by onUpdate also land here and skip only that
                            // line.
                            Console.WriteLine($"[CLIENT] Error processing message: {ex.Message}");
                            Console.WriteLine($"[CLIENT] Raw message: {line}");
                            // Continue loop - don't break on processing errors
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Covers a failure writing the Subscribe request; the task then completes
                    // normally rather than faulting.
                    Console.WriteLine($"[CLIENT] Subscription error: {ex.Message}");
                }

                Console.WriteLine($"[CLIENT] Subscription loop ended");
            }, ct);
        }

        public void Dispose()
        {
            Console.WriteLine("[CLIENT] Disposing IPC client");
            // Each dispose is guarded separately so one failure does not stop the rest. The writer
            // goes first so any buffered text is flushed before the pipe closes.
            try { _writer?.Dispose(); } catch { }
            try { _reader?.Dispose(); } catch { }
            try { _pipe?.Dispose(); } catch { }
        }
    }
}
