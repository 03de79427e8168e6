/*
 * A WinForms video control that talks to a DVR server over HTTP. Connect asks for the channel
 * list. Its JSON reply is kept in `added`, and the reply also signals `_connection_needed` so that
 * GetHostAndPort can stop waiting. ChangeCamera then picks a display from the channel's media
 * type: MJPEG frames go to a PictureBox, while H.264/H.265 buffers pass through the shared
 * `mediaBuffers` queue into a CameraViewPort. SearchVideo does the same for archive playback.
 * Other methods export video, send PTZ commands, trigger recording through server user buttons and
 * subscribe to motion events. ClearResources tears everything down when the form closes or the
 * control is removed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelriRex.DVR.Base;
using Newtonsoft.Json;
using System.Threading;

namespace VelriRex.DVR.Luxriot
{
	/// <summary>
	/// Implements IVideoInterface on top of BaseUserControl. The static `lastcaLuxriotControl`
	/// keeps at most one form with such a control open, except for callers that Initialize exempts.
	/// </summary>
	public class caLuxriotControl : BaseUserControl, IVideoInterface
	{
		/// <summary>
		/// Latest channel, server and resource snapshot from the server. It is null until the first
		/// channels reply arrives, and each later reply that carries it replaces it.
		/// DecodeMediaType, GetHostAndPort, EnableDisableControls and ActivateUserButton all read
		/// it.
		/// </summary>
		private Added added = null;
		private StreamRequest streamRequest = null;
        private CameraViewPort cameraViewPort = null;
		private PlaybackProcessor playbackProcessor;
		public Boundary boundary = null;
		private int currentCameraNo;
		private Control _parent = null;
		private Form _form = null;
		private bool isFromService = false;
		private MjpegStreamProcessor mjpegStreamProcessor = null;

		/// <summary>
		/// Held only while Connect's reply handler swaps `added`; the handlers in ChangeCamera and
		/// SearchVideo assign it without this lock.
		/// </summary>
		private readonly object sync = new object();
		/// <summary>
		/// A single queue that lives as long as the control. It is handed to StreamRequest and
		/// PlaybackProcessor as producers and to CameraViewPort.Run as consumer. Nothing in this
		/// class clears it between camera changes.
		/// </summary>
		private readonly ConcurrentQueue<MediaBuffer> mediaBuffers = new ConcurrentQueue<MediaBuffer>();
		PictureBox pictureBox1;

		/// <summary>
		/// Recomputed on every read from the current snapshot. FirstOrDefault yields the enum
		/// default when no channel has the current id. When `added` is null the lookup throws, and
		/// the catch logs it and returns Unknown.
		/// </summary>
		DecodeMediaType DecodeMediaType
		{
			get 
			{ 
				try
				{
					return added.Channels.Where(c => c.Id == currentCameraNo).Select(c => c.DecodeMediaType).FirstOrDefault();
				}
				catch (Exception ex)
				{
					LuxriotDVR.LogError(ex, nameof(DecodeMediaType), currentCameraNo, added);
					return DecodeMediaType.Unknown;
				}
			}
		}

		/// <summary>
		/// All five speeds start at 2 and are overwritten together by PTZ_Speed. Pan/tilt moves
		/// send PTZ_PAN_SPEED, iris and focus send their own speeds, and zoom sends a fixed ±1.
		/// </summary>
		short PTZ_PAN_SPEED = 2;
		short PTZ_TILT_SPEED = 2;
		short PTZ_ZOOM_SPEED = 2;
		short FOCUS_SPEED = 2;
		short IRIS_SPEED = 2;
		readonly float PTZSpeed = 0.5f;
		readonly float NORMAL_SPEED = 1f;
		readonly float PLAY_BACK_FORWARD_SPEED = 3f; //Forward play
		readonly float PLAY_BACK_BACKWARD_SPEED = -3f; //Backward play

		/// <summary>
		/// Auto-reset, so each Set releases one waiter in GetHostAndPort and the event then resets
		/// itself.
		/// </summary>
		readonly AutoResetEvent _connection_needed = new AutoResetEvent(false);

        public caLuxriotControl(string Operator) : base(Operator)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Turns the current camera's capability flags into the base class's PTZ enable switches.
		/// For example, a value with only PanTilt and Zoom bits enables CtlPTZ and CtlZoom and
		/// disables focus, iris and preset set. First throws if the camera id is not in the
		/// snapshot, and nothing here catches it.
		/// </summary>
		private void EnableDisableControls()
		{
			if (added != null)
			{
				var value = added.Channels.Where(c => c.Id == currentCameraNo).Select(c => c.PtzCapabilities).First();

				CtlPTZ = (value & PtzCapabilities.PanTilt) == PtzCapabilities.PanTilt;
				CtlZoom = (value & PtzCapabilities.Zoom) == PtzCapabilities.Zoom;
				CtlFocus = (value & PtzCapabilities.Focus) == PtzCapabilities.Focus;
				CtlIris = (value & PtzCapabilities.Iris) == PtzCapabilities.Iris;
				CtlPresetSet = (value & PtzCapabilities.OverwritePresetPosition) == PtzCapabilities.OverwritePresetPosition;
			}
		}

        private void TPanel_MouseClick(object sender, MouseEventArgs e)
		{
			OnMouseClick(this);
		}

		public override void Initialize(int vendorId)
		{
			base.Initialize(vendorId);
		}

		/// <summary>
		/// StackFrame(1) reads the direct caller's type. When that caller is the display settings
		/// class, no other form is closed. The order is: base initialize, load DVR info,
		/// StartupCode, then hook the parent and form events.
		/// </summary>
		public override void Initialize(string dvrid, int cameraNumber, OpenMode mode, DateTime? fromDateTime = null, DateTime? toDateTime = null)
		{
			if (new System.Diagnostics.StackFrame(1).GetMethod().DeclaringType.FullName != "VelriRex.DVR.Common.caVideoDisplaySettings")
			{
				OpenSingleInstance();
			}

			base.Initialize(dvrid, cameraNumber, mode, fromDateTime, toDateTime);

			DVRInfo dvrinfo = null;

			dvrinfo = VideoClass.GetDVRInfo(dvrid);

			StartupCode(dvrinfo, cameraNumber, mode);

			// Removing the handler before adding it keeps a single subscription if Initialize runs
			// more than once.
			if (Parent != null)
			{
				_parent = Parent;
				Parent.ControlRemoved -= Parent_ControlRemoved;
				Parent.ControlRemoved += Parent_ControlRemoved;
			}

			// FindForm returns null when the control is not yet on a form, and the next line then
			// throws, so the control must be placed on a form before this call.
			_form = FindForm();
			_form.FormClosing -= CaLuxriotControl_FormClosing;
			_form.FormClosing += CaLuxriotControl_FormClosing;

			// Camera 0 with mode 0 marks service use; CameraListUpdate then subscribes to motion
			// events for every camera.
			if (cameraNumber == 0 && mode == 0)
			{
				isFromService = true;
			}
		}

		/// <summary>
		/// The static field is shared by every instance in the process. The previously initialized
		/// control's form is closed only when it differs from this control's form, and this control
		/// then becomes the latest.
		/// </summary>
		private void OpenSingleInstance()
		{
			if (lastcaLuxriotControl != null)
			{
				var last = lastcaLuxriotControl.FindForm();
				var current = this.FindForm();
				if (last != current)
				{
					last.Close();
				}
			}
			lastcaLuxriotControl = this;
		}

		private void CaLuxriotControl_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.ClearResources();
		}

		/// <summary>
		/// Either this or FormClosing starts cleanup. ClearResources unhooks both events, so
		/// whichever fires first disables the other.
		/// </summary>
		private void Parent_ControlRemoved(object sender, ControlEventArgs e)
        {
			if (e.Control == this)
			{
				ClearResources();
			}
        }

		/// <summary>
		/// On .NET Framework this attribute lets the catch also receive corrupted-state exceptions,
		/// such as access violations during teardown, so they are logged instead of ending the
		/// process. Teardown order: stop MJPEG, unhook events, release the static slot, close the
		/// live stream, unload the view, terminate playback, free decode allocations. An exception
		/// skips every step after it.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		private void ClearResources()
		{
			try
			{
				if (mjpegStreamProcessor != null)
				{
					mjpegStreamProcessor.FrameReady -= Mjpeg_FrameReady;
					mjpegStreamProcessor?.StopStream();
				}

				if (_parent != null)
				{
					_parent.ControlRemoved -= Parent_ControlRemoved;
				}
				_parent = null;
				if (_form != null)
				{
					_form.FormClosing -= CaLuxriotControl_FormClosing;
				}
				_form = null;
				if (lastcaLuxriotControl == this)
				{
					lastcaLuxriotControl = null;
				}
				this.Disconnect();
				UnloadControl();
				playbackProcessor?.Terminate();
				DecodeHelpers.AllocationCleanup_();
			}
			catch (Exception ex)
			{
				this.WriteToEventLog(ex, "Lux ClearResources");
			}

		}

		protected override void StartupCode(DVRInfo dvrinfo, int cameraNumber, OpenMode mode)
		{
			// Overriden
			base.StartupCode(dvrinfo, cameraNumber, mode);
		}

		/// <summary>
		/// Marshals onto the thread that owns DisplayControl when it is called from another thread,
		/// as the reply callbacks in ChangeCamera and SearchVideo can be.
		/// </summary>
		private void InitializeVideoControl()
        {
			if (DisplayControl.InvokeRequired)
			{
				DisplayControl.Invoke((MethodInvoker)delegate
				{
					AddVideoControl();
				});
			}
			else
			{
				AddVideoControl();
			}
		}

		/// <summary>
		/// JPEG gets a PictureBox filled by Mjpeg_FrameReady. H.264/H.265 gets a CameraViewPort
		/// that starts consuming `mediaBuffers` at once. Any other type, including Unknown when
		/// there is no snapshot, gets an empty Control.
		/// </summary>
		private void AddVideoControl()
        {
			if (DecodeMediaType == DecodeMediaType.JPEG)
			{
				pictureBox1 = new PictureBox()
				{
					Dock = DockStyle.Fill
				};
				DisplayControl = pictureBox1;
				pictureBox1.MouseClick += CaVideoPnl_MouseClick;
			}
			else if (DecodeMediaType == DecodeMediaType.H264 || DecodeMediaType == DecodeMediaType.H265)
			{
				cameraViewPort = new CameraViewPort()
				{
					Dock = DockStyle.Fill
				};
				DisplayControl = cameraViewPort;
				cameraViewPort.Run(mediaBuffers);
				cameraViewPort.MouseClick += CaVideoPnl_MouseClick;
			}
			else
			{
				DisplayControl = new Control();
			}
		}

		private void CaVideoPnl_MouseClick(object sender, EventArgs e)
		{
			this.EnableDisableControls();
			this.OnMouseClick(sender);
		}

		/// <summary>
		/// Same thread marshalling as InitializeVideoControl, for the same callers.
		/// </summary>
		public override void UnloadControl()
		{
			if (base.DisplayControl.InvokeRequired)
			{
				DisplayControl.Invoke((MethodInvoker)delegate
				{
					RemoveAndClearVideoControl();
				});
			}
			else
			{
				RemoveAndClearVideoControl();
			}
		}

		private void RemoveAndClearVideoControl()
		{
			// The CameraViewPort child, if any, is unloaded before Clear drops it from the
			// children.
			var c = this.DisplayControl.Controls.OfType<CameraViewPort>().FirstOrDefault();
			c?.Unload();
			this.DisplayControl.Controls.Clear();
			base.UnloadControl();
		}

		public override void Connect()
		{
			try
			{
				// Always uses the configured server address and the fixed port, not a channel's
				// own server. The reply comes back later in GetCameraResponseHandler.
				var request = new CameraRequest(selDVRInfo.UserID, selDVRInfo.Password, new Uri($"http://{selDVRInfo.ServerIP}:{_port}/channels?once=0")) ;
				request.GetCameraResponseHandler = GetCameraResponseHandler;                
                request.AddHeader("Accept: application/json\r\n");
				request.SendRequest();
            }
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(Connect), currentCameraNo, added);
				throw ex;
			}
		}

		public override void Disconnect()
		{
			try
			{
				streamRequest?.CloseCamera();
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(Disconnect), currentCameraNo, added);
			}
		}

		/// <summary>
		/// Only notifications that carry `Added` are used; others are ignored. Invoke runs
		/// CameraListUpdate on the UI thread and blocks this callback until it returns.
		/// </summary>
		private void GetCameraResponseHandler(byte[] data)
		{
			var notification = JsonConvert.DeserializeObject<Notification>(Encoding.UTF8.GetString(data));
			var added = notification.Added;
			if (added != null)
			{
				lock (sync)
				{
					this.added = added;
				}
				_connection_needed.Set();

				this.Invoke(new Action(CameraListUpdate));
			}
		}

		/// <summary>
		/// Rebuilds `_SelServer`'s camera list from the snapshot, using the channel id as both the
		/// camera id and the vendor id and the channel title as the name. It then raises
		/// OnCameraList. In service mode it also opens one motion subscription per camera,
		/// iterating over a ToList copy.
		/// </summary>
		public void CameraListUpdate()
		{
			try
			{
				DVRServerListClass CameraList = new DVRServerListClass();
				_SelServer._CameraList.Clear();

				for (int i = 0; i < added.Channels.Count; ++i)
				{
					var camera = added.Channels[i];
					DVRCameraClass CameraInfo = new DVRCameraClass()
					{
						CameraID = (int)camera.Id,
						CameraName = camera.Title,
						VendorCameraID = camera.Id.ToString()
					};
					_SelServer._CameraList.Add(CameraInfo);
				}
				CameraList.Add(_SelServer);

				if (CameraList.Count > 0)
				{
					OnCameraList(CameraList);
					if (isFromService)
					{
						_SelServer._CameraList.ToList().ForEach(c => SubscribeMotionEvent(c));
					}
				}
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(CameraListUpdate), currentCameraNo, added);
			}
		}


		/// <summary>
		/// Raised by the MJPEG processor for each decoded frame; the bitmap replaces the picture
		/// box image.
		/// </summary>
		private void Mjpeg_FrameReady(object sender, MjpegStreamProcessor.FrameReadyEventArgs e)
		{
			pictureBox1.Image = e.Bitmap;
		}

		/// <summary>
		/// Steps: replace the MJPEG processor; record the camera number; resolve host and port,
		/// which can block for up to 10 seconds; close any live stream; free decode allocations;
		/// refresh the PTZ switches. Then a health=1 channels request runs. Its handler stores the
		/// fresh snapshot, rebuilds the display for the current media type and starts the matching
		/// stream. Exceptions are logged and rethrown to the caller.
		/// </summary>
		public override void ChangeCamera(int cameraNo)
		{
			try
			{
				if (mjpegStreamProcessor != null)
				{
					mjpegStreamProcessor.FrameReady -= Mjpeg_FrameReady;
					mjpegStreamProcessor?.StopStream();
				}
				mjpegStreamProcessor = new MjpegStreamProcessor();
				mjpegStreamProcessor.FrameReady += Mjpeg_FrameReady;

				// Sets both the local field and the base class's CameraNo property.
				currentCameraNo = CameraNo = cameraNo;
				var (host, port) = GetHostAndPort(currentCameraNo);
				var uri = new Uri($"http://{host}:{port}/live/{currentCameraNo}/mainStream");

				streamRequest?.CloseCamera();
				DecodeHelpers.AllocationCleanup_();
				EnableDisableControls();

				var request = new CameraRequest(selDVRInfo.UserID, selDVRInfo.Password, new Uri($"http://{host}:{port}/channels?health=1"));                
				request.GetCameraResponseHandler = (byte[] data) => {
					var notification = JsonConvert.DeserializeObject<Notification>(Encoding.UTF8.GetString(data));
					var added = notification.Added;
					if (added != null)
					{
						this.added = added;
						UnloadControl();
						InitializeVideoControl();
						if (DecodeMediaType == DecodeMediaType.H264 || DecodeMediaType == DecodeMediaType.H265)
						{
							streamRequest = new StreamRequest(selDVRInfo.UserID, selDVRInfo.Password, uri, mediaBuffers, DecodeMediaType);
							streamRequest.SendRequest();
							// cameraViewPort is the one AddVideoControl has just created for the
							// H.264/H.265 branch.
							cameraViewPort.SetChannelId((uint)currentCameraNo);
						}
						else if (DecodeMediaType == DecodeMediaType.JPEG)
						{
							// For JPEG the same /live URI is parsed as MJPEG, and frames arrive
							// through Mjpeg_FrameReady.
							mjpegStreamProcessor.ParseStream(uri, selDVRInfo.UserID, selDVRInfo.Password);
						}
					}
				};
				request.AddHeader("Accept: application/json\r\n");
				request.SendRequest();
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(ChangeCamera), currentCameraNo, added);
				throw;
			}

		}

		private void StopPlayback()
		{
		}

		/// <summary>
		/// CreateArchivePlayer first fetches the archive boundaries synchronously. Then a health=1
		/// channels request refreshes the snapshot, and its handler rebuilds the display and starts
		/// a PlaybackProcessor that feeds `mediaBuffers`. All exceptions are logged, not rethrown.
		/// </summary>
		protected override void SearchVideo()
		{
			try
			{
				CreateArchivePlayer(CameraNo);
				if (boundary != null)
				{
					// The user's range starts 5 seconds early and is converted to UTC. For
					// example, a local 10:00:00 start becomes 09:59:55 local, expressed in UTC.
					boundary.HumanFrom = _fromTime.AddSeconds(-5).ToUniversalTime();
					boundary.HumanTo = _toTime.ToUniversalTime();
					if (added is null)
					{
						return;
					}
					var (host, port) = GetHostAndPort(CameraNo);
					var request = new CameraRequest(selDVRInfo.UserID, selDVRInfo.Password, new Uri($"http://{host}:{port}/channels?health=1"));
					request.GetCameraResponseHandler = (byte[] data) => {
						var notification = JsonConvert.DeserializeObject<Notification>(Encoding.UTF8.GetString(data));
						var added = notification.Added;
						if (added != null)
						{
							this.added = added;
							var type = added.Channels
							.Where(c => c.Id == CameraNo)
							.SelectMany(c => c.Status.Streams)
							.Select(s => s.ImageType)
							.FirstOrDefault();

							UnloadControl();
							InitializeVideoControl();

							if (DecodeMediaType == DecodeMediaType.H264 || DecodeMediaType == DecodeMediaType.H265 
									|| DecodeMediaType == DecodeMediaType.JPEG)
							{
								// The processor is given boundary.From and boundary.To as returned
								// by the boundaries request.
								playbackProcessor = new PlaybackProcessor(
									new HttpApiConfig { Host = host, Port = port, User = selDVRInfo.UserID, Password = selDVRInfo.Password },
									mediaBuffers,
									(uint)currentCameraNo,
									boundary.From,
									boundary.To,
									DecodeMediaType);
								// Null-conditional because the display is a PictureBox for JPEG.
								cameraViewPort?.SetChannelId((uint)currentCameraNo);
								Play();
							}
						}
					};
					request.AddHeader("Accept: application/json\r\n");
					request.SendRequest();
				}
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(SearchVideo), currentCameraNo, added);
			}
		}

		/// <summary>
		/// The transport methods below do nothing until SearchVideo has created a processor, and
		/// they only log their errors.
		/// </summary>
		protected override void Play()
		{
			try
			{
				playbackProcessor?.Play();
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(Play), currentCameraNo, added);
			}
		}

		protected override void Stop()
		{
			try
			{
				playbackProcessor?.Terminate();
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(Stop), currentCameraNo, added);
			}
		}
		protected override void Forward()
		{
			try
			{
				playbackProcessor?.Forward();
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(Forward), currentCameraNo, added);
			}
		}

		protected override void Pause()
		{
			try
			{
				playbackProcessor?.Pause();
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(Pause), currentCameraNo, added);
			}
		}

		protected override void Rewind()
		{
			try
			{
				playbackProcessor?.Rewind();
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(Rewind), currentCameraNo, added);
			}

		}

		/// <summary>
		/// The live stream is closed before the archive request because playback reuses the same
		/// frame queue. The returned boundary is kept in the field for SearchVideo and GetSession.
		/// </summary>
		public void CreateArchivePlayer(int cameraNo)
		{
			currentCameraNo = cameraNo;
			var (host, port) = GetHostAndPort(cameraNo);
			var uri = new Uri($"http://{host}:{port}/archive/{cameraNo}/boundaries");

			streamRequest?.CloseCamera();
			using (var request = new JsonRequest(selDVRInfo.UserID, selDVRInfo.Password, uri))
			{
				boundary = request.GetJsonResponse<Boundary>();
			}
		}

		/// <summary>
		/// The file is chosen on the UI thread. The export chain (session, status, download, save)
		/// runs on the thread pool, and the continuation returns to the UI context to close the
		/// wait form and report. Done runs on every path, including exceptions; with a null session
		/// it does nothing.
		/// </summary>
		protected override void VideoExport()
		{
			var fileName = GetVideoFileName();
			if (fileName == null)
			{
				return;
			}
			LoadingForm msgForm = new LoadingForm();
			msgForm.TopMost = true;
			msgForm.DisplayCaption = "Please wait, Exporting file...";
			msgForm.Show();
			Task.Run(() =>
			{
				ExportSession session = null;
				try
				{
					session = GetSession();
					var status = GetStatus(session);
					// A status with zero start, zero end and progress 100 means nothing to export.
					// The session is released, the download is skipped, and the continuation shows
					// "Video not found".
					if (status.StartTime == 0 && status.EndTime == 0 && status.Progress == 100)
					{
						Done(session);
						return status;
					}
					var bytes = DownloadVideo(status);
					SaveVideo(bytes, fileName);
					Done(session);
					return status;
				}
				catch (Exception ex)
				{
					Done(session);
					LuxriotDVR.LogError(ex, nameof(VideoExport), currentCameraNo, added);
					throw ex;
				}
			}).ContinueWith(t =>
			{
				msgForm.Close();
				if (t.IsFaulted)
				{
					// t.Exception is an AggregateException, so the loop walks to the innermost
					// exception before logging.
					Exception ex = t.Exception;
					while (ex.InnerException != null)
					{
						ex = ex.InnerException;
					}
					this.WriteToEventLog(ex, nameof(VideoExport));
				}
				else if (t.IsCompleted)
				{
					var result = t.Result;
					if (result.StartTime == 0 && result.EndTime == 0 && result.Progress == 100)
					{
						MessageBox.Show("Video not found");
					}
					else
					{
						MessageBox.Show("Export completed");
					}
				}
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}


		/// <summary>
		/// The percentage is received bytes over `_fileSize` times 100. For example, 512 of 2048
		/// bytes shows " ( 25 % ) ". At 100 or more the handler reports completion and unhooks and
		/// disposes the client. A zero size gives Infinity or NaN; neither is below 100, so
		/// completion is reported at once.
		/// </summary>
		public void WebClientDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs args)
		{
			double bytesIn = double.Parse(args.BytesReceived.ToString());
			double percentage = bytesIn / _fileSize * 100;
			this.SetTimeText = string.Format(" ( {0} % ) {1} ", (int)percentage, args.UserState?.ToString());
			if (percentage < 100.0)
				return;

			MessageBox.Show("Export completed.");

			_webClient.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(WebClientDownloadProgressChanged);
			_webClient.DownloadFileCompleted -= new System.ComponentModel.AsyncCompletedEventHandler(WebClientDownloadFileCompleted);
			_webClient.Dispose();
		}

		/// <summary>
		/// Returns early on success, which the progress handler reports. Only an error reaches the
		/// message, and the Cancelled text is chosen only when Error is also set.
		/// </summary>
		public void WebClientDownloadFileCompleted(object sender, AsyncCompletedEventArgs args)
		{
			if (args == null)
				return;

			if (args.Error == null)
				return;

			this.SetTimeText = $" {(args.Cancelled ? "Export cancelled." : $"Error: {args.Error.Message}")} ";
			if (_webClient != null)
			{
				_webClient.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(WebClientDownloadProgressChanged);
				_webClient.DownloadFileCompleted -= new System.ComponentModel.AsyncCompletedEventHandler(WebClientDownloadFileCompleted);
				_webClient.Dispose();
			}
		}

		/// <summary>
		/// Saves a BMP next to the executing assembly, named from GenerateDateTime. With a JPEG
		/// display, cameraViewPort is null, so the exception is caught and logged.
		/// </summary>
		protected override void SavePicture()
		{
			try
			{
				string sCurrentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				sCurrentPath = sCurrentPath + "\\" + GenerateDateTime() + ".bmp";
				using (Bitmap currentFrame = cameraViewPort.GrabScreenshot())
				if (currentFrame != null)
				{
					currentFrame.Save(sCurrentPath, System.Drawing.Imaging.ImageFormat.Bmp);
					MessageBox.Show("Image " + sCurrentPath + " saved.");
				}
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(SavePicture), currentCameraNo, added);
			}
		}

		/// <summary>
		/// Returns null when the dialog is cancelled, and VideoExport then stops before showing any
		/// form.
		/// </summary>
		private string GetVideoFileName()
		{
			using (SaveFileDialog sdlg = new SaveFileDialog())
			{
				sdlg.Filter = "mp4 file(*.mp4)|*.mp4";

				if (sdlg.ShowDialog() != DialogResult.OK)
				{
					return null;
				}
				return sdlg.FileName;
			}
		}

		/// <summary>
		/// Uses the archive boundary that CreateArchivePlayer fetched, so SearchVideo must have run
		/// first; with no boundary the URI build throws and is rethrown. Reason code 1 makes it
		/// release every listed session and call itself again. There is no retry cap, so it repeats
		/// for as long as the server answers 1.
		/// </summary>
		private ExportSession GetSession()
		{
			ExportSession session = null;
			try
			{
				var uri = GetUri($"export/{currentCameraNo}/video?dateFrom={boundary.From}&dateTo={boundary.To}&videoType=4");
				using (var request = new JsonRequest(selDVRInfo.UserID, selDVRInfo.Password, uri))
				{
					session = request.GetJsonResponse<ExportSession>();
					if (session.ReasonCode == 1)
					{
						ClearAllSessions();
						return GetSession();
					}
				}
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(GetSession), currentCameraNo, added);
				throw;
			}
			return session;
		}

		/// <summary>
		/// Returns null when there is no session id. DownloadVideo then returns null, and SaveVideo
		/// skips a null file.
		/// </summary>
		private ExportStatus GetStatus(ExportSession session)
		{
			ExportStatus status = null;
			try
			{
				if (session != null && session.SessionId != null)
				{
					var uri = GetUri($"export/{currentCameraNo}/status?sessionId={session.SessionId}");
					using (var request = new JsonRequest(selDVRInfo.UserID, selDVRInfo.Password, uri))
					{
						status = request.GetJsonResponse<ExportStatus>();
					}
				}
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(GetStatus), currentCameraNo, added);
				throw;
			}
			return status;
		}

		/// <summary>
		/// The whole file is held in memory. The queue passed in is a fresh one that nothing else
		/// reads.
		/// </summary>
		private byte[] DownloadVideo(ExportStatus status)
		{
			try
			{
				if (status != null && status.SessionId != null)
				{
					var uri = GetUri($"export/{currentCameraNo}/download?sessionId={status.SessionId}");
					using (var request = new DownloadVideoRequest(selDVRInfo.UserID, selDVRInfo.Password, uri, new ConcurrentQueue<MediaBuffer>(), true))
					{
						var response = request.GetResponse();
						return response.Data;
					}
				}
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(DownloadVideo), currentCameraNo, added);
				throw;
			}
			return null;
		}

		private void SaveVideo(byte[] bytes, string fileName)
		{
			try
			{
				if (bytes != null && bytes.Length > 0 && fileName != null)
				{
					File.WriteAllBytes(fileName, bytes);
				}
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(SaveVideo), currentCameraNo, added);
				throw;
			}
		}

		/// <summary>
		/// Errors are logged and swallowed, so cleanup inside VideoExport's catch does not replace
		/// the original exception.
		/// </summary>
		private void Done(ExportSession session)
        {
			try
			{
				if (session != null && session.SessionId != null)
				{
					var uri = new Uri($"http://{selDVRInfo.ServerIP}:{_port}/export/{currentCameraNo}/done?sessionId={session.SessionId}");
					using (var request = new JsonRequest(selDVRInfo.UserID, selDVRInfo.Password, uri))
					{
						session = request.GetJsonResponse<ExportSession>();
					}
				}
			}
			catch (Exception ex)
            {
				LuxriotDVR.LogError(ex, nameof(Done), currentCameraNo, added);
			}
		}
		
		/// <summary>
		/// Interpolating `true` yields "html=True". Each listed session is released with Done,
		/// which puts currentCameraNo in the path whatever camera the session belongs to.
		/// </summary>
		private void ClearAllSessions()
        {
			var uri = GetUri($"export/list?html={true}");
			using (var request = new JsonRequest(selDVRInfo.UserID, selDVRInfo.Password, uri))
			{
				var list = request.GetJsonResponse<List<ExportSession>>();
				foreach (var session in list)
				{
					Done(session);
				}
			}
		}

		/// <summary>
		/// In the default unchecked context, values outside the short range wrap; for example,
		/// 70000 becomes 4464.
		/// </summary>
		protected override void PTZ_Speed(int pSpeed)
		{
			PTZ_PAN_SPEED = (short)pSpeed;
			PTZ_TILT_SPEED = (short)pSpeed;
			PTZ_ZOOM_SPEED = (short)pSpeed;
			FOCUS_SPEED = (short)pSpeed;
			IRIS_SPEED = (short)pSpeed;
		}
		protected override bool IsPTZEnabled(int cameraId)
		{

			bool status = false;
			try
			{
				status = true;
			}

			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(IsPTZEnabled), currentCameraNo, added);
			}
			return status;
		}
		/// <summary>
		/// Zoom sends fixed speeds of +1 in and −1 out; it does not use PTZ_ZOOM_SPEED.
		/// </summary>
		protected override void PTZ_ZoomIn()
		{
			try
			{
				PTZ($"zoom?speed=1");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(PTZ_ZoomIn), currentCameraNo, added);
			}
		}
		protected override void PTZ_ZoomOut()
		{
			try
			{
				PTZ($"zoom?speed=-1");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(PTZ_ZoomOut), currentCameraNo, added);
			}
		}


		/// <summary>
		/// The eight direction methods differ only in tilt and pan, each −1, 0 or 1. For example,
		/// Top sends tilt=1, pan=0 and DownLeft sends tilt=−1, pan=−1, all with PTZ_PAN_SPEED.
		/// </summary>
		protected override void PTZ_Top()
		{
			try
			{
				PTZ($"pantilt?tilt=1&pan=0&speed={PTZ_PAN_SPEED}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(PTZ_Top), currentCameraNo, added);
			}
		}
		protected override void PTZ_Down()
		{
			try
			{
				PTZ($"pantilt?tilt=-1&pan=0&speed={PTZ_PAN_SPEED}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(PTZ_Down), currentCameraNo, added);
			}
		}


		protected override void PTZ_TopLeft()
		{
			try
			{
				PTZ($"pantilt?tilt=1&pan=-1&speed={PTZ_PAN_SPEED}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(PTZ_TopLeft), currentCameraNo, added);
			}
		}
		protected override void PTZ_TopRight()
		{
			try
			{
				PTZ($"pantilt?tilt=1&pan=1&speed={PTZ_PAN_SPEED}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(PTZ_TopRight), currentCameraNo, added);
			}
		}

		protected override void PTZ_DownLeft()
		{
			try
			{
				PTZ($"pantilt?tilt=-1&pan=-1&speed={PTZ_PAN_SPEED}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(PTZ_DownLeft), currentCameraNo, added);
			}
		}

		protected override void PTZ_DownRight()
		{
			try
			{
				PTZ($"pantilt?tilt=-1&pan=1&speed={PTZ_PAN_SPEED}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(PTZ_DownRight), currentCameraNo, added);

			}
		}
		protected override void PTZ_Left()
		{
			try
			{
				PTZ($"pantilt?tilt=0&pan=-1&speed={PTZ_PAN_SPEED}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(PTZ_Left), currentCameraNo, added);

			}
		}

		protected override void PTZ_Right()
		{
			try
			{
				PTZ($"pantilt?tilt=0&pan=1&speed={PTZ_PAN_SPEED}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(PTZ_Right), currentCameraNo, added);
			}
		}
		/// <summary>
		/// Stops pan/tilt and then zoom. Unlike the other PTZ methods there is no catch here, so a
		/// failure reaches the caller.
		/// </summary>
		protected override void PTZ_LensStop()
		{
			PTZ($"pantilt?tilt=0&pan=0");
			PTZ($"zoom?speed=0");
		}

		protected override void PTZ_Stop()
		{
			try
			{
				PTZ($"pantilt?tilt=0&pan=0");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(PTZ_Stop), currentCameraNo, added);
			}
		}

		/// <summary>
		/// The sign of the speed sets the direction. With IRIS_SPEED at 2, open sends
		/// "iris?speed=2" and close sends "iris?speed=-2"; focus works the same way.
		/// </summary>
		protected override void IrisOpen()
		{
			try
			{
				PTZ($"iris?speed={IRIS_SPEED}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(IrisOpen), currentCameraNo, added);
			}
		}

		protected override void IrisClose()
		{
			try
			{
				PTZ($"iris?speed={IRIS_SPEED * -1}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(IrisClose), currentCameraNo, added);
			}
		}

		protected override void FocusIn()
		{
			try
			{
				PTZ($"focus?speed={FOCUS_SPEED}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(FocusIn), currentCameraNo, added);

			}
		}
		protected override void FocusOut()
		{
			try
			{
				PTZ($"focus?speed={FOCUS_SPEED * -1}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(FocusOut), currentCameraNo, added);

			}

		}
		public override void CallPreset(int number)
		{
			try
			{
				PTZ($"activatePreset?preset={number}");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(CallPreset), currentCameraNo, added);

			}

		}

		protected override void SetPreset(int number)
		{
			try
			{
				MessageBox.Show("Not implemented");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(SetPreset), currentCameraNo, added);
			}
		}

		protected override void ClearPreset(int number)
		{
            try
            {
				MessageBox.Show("Not implemented");
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(ClearPreset), currentCameraNo, added);
			}
		}

		/// <summary>
		/// Blocking GET to /ptz/{camera}/{oper}, where `oper` carries its own query string. It
		/// always uses the configured server and the fixed port. A 500 status is shown as an
		/// unsupported operation; other statuses are ignored.
		/// </summary>
		private void PTZ(string oper)
		{
			var uri = new Uri($"http://{selDVRInfo.ServerIP}:{_port}/ptz/{currentCameraNo}/{oper}");
			using (var request = new HttpRequestBase(selDVRInfo.UserID, selDVRInfo.Password, uri))
			{
				var response = request.GetResponse();
				if (response.StatusCode == 500)
				{
					MessageBox.Show("Unsupported PTZ operation");
				}
			}
		}

		/// <summary>
		/// Blocks the calling thread for `sec` seconds (10 gives 10000 ms) between start and stop.
		/// StartRecord logs its own errors, so StopRecord still runs after a failed start.
		/// </summary>
		public override void VideoRecord(int CameraId, int sec, int Preset = 0)
		{
			try
			{
				if (Preset > 0)
				{
					CallPreset(Preset);
				}
				StartRecord(CameraId);
				System.Threading.Thread.Sleep(sec * 1000);
				StopRecord(CameraId);
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(VideoRecord), currentCameraNo, added);
			}
		}

		/// <summary>
		/// Recording is done by activating a server user button whose title is built from the
		/// camera id. For camera 3 that title is "StartRecord3", so such a button must exist on the
		/// server.
		/// </summary>
		public override void StartRecord(int cameraId, int Preset = -1)
		{
			try
			{
				var title = $"StartRecord{cameraId}";
				ActivateUserButton(title, cameraId);
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(StartRecord), currentCameraNo, added);
			}
		}
		public override void StopRecord(int cameraId)
		{
			try
			{
				var title = $"StopRecord{cameraId}";
				ActivateUserButton(title, cameraId);
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(StopRecord), currentCameraNo, added);
			}
		}

		/// <summary>
		/// Finds a resource of type 101 whose title matches exactly. SingleOrDefault throws when
		/// two resources match, and id 0 counts as not found. Success is HTTP 204 No Content; any
		/// other status throws. A null snapshot throws before the lookup.
		/// </summary>
		private void ActivateUserButton(string buttonTitle, int cameraId)
		{
			var buttonId = added.Resources.Where(r => r.Type == 101 && r.Title == buttonTitle).Select(r => r.Id).SingleOrDefault();
			if (buttonId == 0)
			{
				throw new Exception($"User Button {buttonTitle} not found");
			}
			var uri = new Uri($"http://{selDVRInfo.ServerIP}:{_port}/userButton/{buttonId}/activate");
			using (var request = new HttpRequestBase(selDVRInfo.UserID, selDVRInfo.Password, uri))
			{
				var response = request.GetResponse();
				if (response.StatusCode != 204)
				{
					throw new Exception("Error occured");
				}
			}
		}

		public void ChangeServer(string ipAddress, string user, string password, int camera)
		{
		}

		public void SetBrightness(short camera, int value)
		{
		}

		public void SetContrast(short camera, int value)
		{
		}

		public void SetSaturation(short camera, int value)
		{
		}
		public void SetHueLevel(short camera, int value)
		{
		}

		/// <summary>
		/// Appends to DVRLog.Log beside the assembly. DateTime.Today carries no time of day, so
		/// each entry records only the date.
		/// </summary>
		private void WriteToLog(string message)
		{
            using (StreamWriter sw = new StreamWriter(
               Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + "\\DVRLog.Log", true))
            {
				sw.WriteLine(DateTime.Today.ToString() + "-" + message);
			}
		}


		/// <summary>
		/// Relative paths without a leading slash are resolved against the server root. For
		/// example, "export/list?html=True" becomes /export/list?html=True on ServerIP:8080.
		/// </summary>
		private Uri GetUri(string relativeUri)
		{
			var baseUri = new Uri($"http://{selDVRInfo.ServerIP}:{_port}");
			return new Uri(baseUri, relativeUri);
		}
		/// <summary>
		/// Fixed port for Connect, PTZ, export and user buttons, and the fallback in
		/// GetHostAndPort.
		/// </summary>
		private const int _port = 8080;
		private readonly WebClient _webClient;
		private readonly double _fileSize;
		/// <summary>
		/// Shared by all instances; set in OpenSingleInstance and cleared in ClearResources.
		/// </summary>
		private static caLuxriotControl lastcaLuxriotControl;
		private System.ComponentModel.IContainer components = null;

		public string GetDisplayName()
		{
			return DVRConfigurationClass.GetDVRName(DVRTYPES.LUXRIOT);
		}

		/// <summary>
		/// Opens one subscription per camera. The handler labels event 4 "Motion started", 5
		/// "VideoMotion" and 6 "Motion ended". Only 4 and 6 raise an alert, and they are marshalled
		/// to the UI thread with Invoke. The event time is the local time the reply was received.
		/// </summary>
		public void SubscribeMotionEvent(DVRCameraClass camera)
		{
			try
            {
				var uri = new Uri($"http://{selDVRInfo.ServerIP}:{_port}/events/{camera.CameraID}/subscribe?mask=112");
				var request = new MotionRequest(selDVRInfo.UserID, selDVRInfo.Password, uri);
				request.GetMotionResponseHandler = (byte[] data) =>
				{
					var notification = JsonConvert.DeserializeObject<SubscribedEvent>(Encoding.UTF8.GetString(data));
					var status = notification.Event == 4 ? "Motion started" :
					notification.Event == 5 ? "VideoMotion" :
					notification.Event == 6 ? "Motion ended" : "Unknown";
					if (notification.Event == 4 || notification.Event == 6)
					{
						var time = DateTime.Now;
						var log = $"{status} on {time}";
						var eventdata = new VideoEvent()
						{
							CameraName = camera.CameraName,
							CameraNo = camera.CameraID,
							EventState = status,
							EventTime = time,
							EventType = status,
							Message = log
						};
						this.Invoke(new Action(() => { this.OnServerAlert(eventdata); }));
					}
				};
				request.AddHeader("Accept: application/json\r\n");
				request.SendRequest();
			}
			catch (Exception ex)
			{
				LuxriotDVR.LogError(ex, nameof(SubscribeMotionEvent), currentCameraNo, added);
			}
		}

		/// <summary>
		/// With no snapshot it waits up to 10 seconds for Connect's handler and throws if the
		/// snapshot is still missing. It then takes the channel's server entry and splits its Ip on
		/// ':'. For example, "hostA:8081" gives ("hostA", 8081), while a value without a port, or
		/// with extra colons, falls back to ServerIP and 8080. ushort.Parse throws for a
		/// non-numeric port or one above 65535. Duplicate matches make SingleOrDefault throw.
		/// </summary>
		private (string host, ushort port) GetHostAndPort(int cameraNo)
        {
			if (added is null)
			{
				WaitHandle.WaitAny(new WaitHandle[] { _connection_needed }, 10000);
				if (added is null)
				{
					throw new Exception("Couldn't connect to server");
				}
			}

			var serverId = added.Channels.Where(c => c.Id == cameraNo).Select(c => c.Server).SingleOrDefault();
			var result = added.Servers.Where(s => s.Id == serverId).Select(s => s.Ip.Split(':')).SingleOrDefault();
			string host = result?.Length == 2 ? result[0] : selDVRInfo?.ServerIP??"";
			ushort port = result?.Length == 2 ? ushort.Parse(result[1]) : (ushort)_port;
			return (host, port);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes designer components only during an explicit dispose, then lets the base
			// class release its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// caLuxriot
			// 
			this.panelVideo.Size = new System.Drawing.Size(593, 477);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "caLuxriot";
			this.Size = new System.Drawing.Size(707, 507);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
