using VelriRex.DVR.Base;
using VelriRex.Languages;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VelriRex.DVR.VideoInsightRestful
{
    public partial class caVideoInsightControlRestful : BaseUserControl, IVideoInterface
    {
        private DisplayCtrl displayCtrl;
        private const short port = 9000;
        private int forwardRewindSeconds = 5;
        private Control _parent;
        private Form _form;
        private bool paused;
        private bool stopped;
        private double pausedSeconds;
        LoadingForm msgForm;
        private System.ComponentModel.IContainer components;

        public caVideoInsightControlRestful(string Operator) : base(Operator)
        {
            InitializeComponent();
            InitializeVideoControl();
        }

        public bool IsFromVideoService  => CameraNo == 0 && _SelectedMode != OpenMode.Configuration;

        public bool IsFromConfiguration => _SelectedMode == OpenMode.Configuration;

        private void tPanel_MouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(this);
        }

        public override void Initialize(string dvrid, int cameraNumber, OpenMode mode, DateTime? fromDateTime = null,
            DateTime? toDateTime = null)
        {
            try
            {
                base.Initialize(dvrid, cameraNumber, mode, fromDateTime, toDateTime);
                StartupCode(VideoClass.GetDVRInfo(dvrid), cameraNumber, mode);

                if (FindForm() != null)
                {
                    DetachForm();
                    _form = FindForm();
                    _form.FormClosing += CaLuxriotControl_FormClosing;
                    _form.ControlRemoved += CaVideoInsightControlRestful_ControlRemoved;
                }

                if (Parent != null)
                {
                    _parent = Parent;
                    Parent.ControlRemoved -= Parent_ControlRemoved;
                    Parent.ControlRemoved += Parent_ControlRemoved;
                }

                if (IsFromVideoService)
                    displayCtrl.SubscribeAlert(OnServerAlert);
            }
            catch (Exception e)
            {
                e.LogError(false);
            }
        }

        private void Parent_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control == this)
                ClearResources();
        }

        private void CaVideoInsightControlRestful_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control == this)
                ClearResources();
        }

        private void CaLuxriotControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            ClearResources();
        }

        private void InitializeVideoControl()
        {
            DisplayControl = displayCtrl = new DisplayCtrl();
            AddTransparentPanelToTop(AddTransparentPanel());
        }

        private TransparentPanel AddTransparentPanel()
        {
            var tPanel = new TransparentPanel
            {
                Name = "tPanel",
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.FixedSingle
            };
            tPanel.MouseClick += tPanel_MouseClick;
            return tPanel;
        }

        public override async void Connect()
        {
            try
            {
                displayCtrl.SetCredentials(_SelServer.Dvr.UserID, _SelServer.Dvr.Password);
                SetCaption(LanguageLoader.GetText("String_Connecting"));
                string[] networkInfo = _SelServer.Dvr.ServerIP.Split(':');
                string ip = networkInfo[0];
                short port = caVideoInsightControlRestful.port;

                if (networkInfo.Length > 1 && short.TryParse(networkInfo[1], out short portFromIp))
                {
                    port = portFromIp;
                }

                await displayCtrl.AddServerAsync(ip, port);
                bool filterCameraByIP = false;
                if (networkInfo.Length > 2 && short.TryParse(networkInfo[2], out var cameraFilterMode))
                {
                    filterCameraByIP = cameraFilterMode == 1 ? true : false;
                }

                displayCtrl.SetFilterCamerasByIP(filterCameraByIP);

                if (IsFromConfiguration || IsFromVideoService)
                {
                    SetCaption(LanguageLoader.GetText("String_Getting_Camera_List"));
                    await displayCtrl.GetCamerasAsync();
                    CameraListUpdate();
                }
            }
            catch (Exception e)
            {
                e.LogError(true);
            }
            finally
            {
                CloseLoader();
            }
        }

        public void CameraListUpdate()
        {
            try
            {
                if (displayCtrl.cameras != null)
                {
                    _SelServer._CameraList.Clear();
                    displayCtrl.cameras.ToList()
                        .ForEach(cam =>
                        {
                            _SelServer._CameraList.Add(new DVRCameraClass
                            {
                                CameraID = cam.ID,
                                CameraName = cam.Name,
                                VendorCameraID = cam.ID.ToString()
                            });
                        });
                    OnCameraList(new DVRServerListClass { _SelServer });
                }
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        public override async void ChangeCamera(int cameraNo)
        {
            try
            {
                if (cameraNo == 0)
                    return;
                CameraNo = cameraNo;
                SetCaption(LanguageLoader.GetText("String_Adding_Camera"));
                await displayCtrl.AddCameraAsync(CameraNo);
                EnableDisablePtzControls();
                await displayCtrl.PlayLive();
            }
            catch (Exception e)
            {
                e.LogError();
            }
            finally
            {
                CloseLoader();
            }
        }

        protected override async void SearchVideo()
        {
            try
            {
                SetCaption(LanguageLoader.GetText("String_Adding_Camera"));
                if (displayCtrl != null)
                    await displayCtrl.AddCameraAsync(CameraNo);

                if (displayCtrl != null)
                    await displayCtrl.InitializePlaybackAsync(_fromTime, _toTime, SetCaption, CloseLoader);
            }
            catch (Exception e)
            {
                e.LogError();
            }
            finally
            {
                CloseLoader();
            }
        }

        protected override void Play()
        {
            try
            {
                if (!stopped && !paused)
                    return;

                var pos = stopped ? _fromTime : _fromTime.AddSeconds(pausedSeconds);
                displayCtrl.Play(pos, _toTime);
                stopped = paused = false;
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override void Stop()
        {
            try
            {
                displayCtrl.Stop();
                stopped = true;
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override void Pause()
        {
            try
            {
                pausedSeconds = displayCtrl.Pause();
                paused = true;
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override void Forward()
        {
            try
            {
                if (stopped || paused)
                    return;

                displayCtrl.Forward(forwardRewindSeconds);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override void Rewind()
        {
            try
            {
                if (stopped || paused)
                    return;

                displayCtrl.Rewind(forwardRewindSeconds);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        private void ShowLoader(string caption, bool showProgressBar = false)
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(() => { _ShowLoader(caption, showProgressBar); }));
            else
                _ShowLoader(caption, showProgressBar);

            Application.DoEvents();
        }

        private void _ShowLoader(string caption, bool showProgressBar = false)
        {
            msgForm?.Close();
            msgForm = null;
            msgForm = new LoadingForm { TopMost = true };
            msgForm.DisplayCaption = caption;
            msgForm.Show(FindForm());
            msgForm.ShowProgressBar(showProgressBar);
            msgForm.Update();
        }

        private void CloseLoader()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { _CloseLoader(); }));
                return;
            }
            _CloseLoader();
        }

        private void _CloseLoader()
        {
            msgForm?.Close();
            msgForm = null;
        }

        private void SetProgressValue(int value)
        {
            msgForm?.SetProgressBarValue(value);
        }

        private void SetCaption(string caption)
        {
            if (msgForm == null)
            {
                ShowLoader(caption);
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { msgForm.DisplayCaption = caption; }));
                return;
            }

            msgForm.DisplayCaption = caption;
        }

        protected override void SavePicture()
        {
            try
            {
                var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                path = path + "\\" + GenerateDateTime() + ".bmp";
                var image = displayCtrl.GetCurrentBitmap();
                if (image != null)
                {
                    image.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
                    MessageBox.Show(@"Image " + path + @" saved.");
                }
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void VideoExport()
        {
            var videoFilePath = GetVideoFilePath();
            if (videoFilePath == null)
                return;

            try
            {
                await displayCtrl.ExportVideoAsync(_fromTime, _toTime, videoFilePath, SetProgressValue, SetCaption);
                MessageBox.Show(LanguageLoader.GetText("String_ExportCompleted"));
            }
            catch (Exception e)
            {
                e.LogError(true);
            }
            finally
            {
                CloseLoader();
            }
        }

        private string GetVideoFilePath()
        {
            using (var saveFileDialog = new SaveFileDialog
            {
                Filter = @"mp4 file(*.mp4)|*.mp4|avi file(*.avi) | *.avi"
            })
            {
                return saveFileDialog.ShowDialog() == DialogResult.OK ? saveFileDialog.FileName : null;
            }
        }

        private void EnableDisablePtzControls()
        {
            CtlPTZ = CtlZoom = CtlFocus = CtlPresetCall = displayCtrl.currentCamera.IsPtz;
            CtlPresetSet = CtlIris = false;
            OnMouseClick(this);
        }

        protected override void PTZ_Speed(int pSpeed)
        {
            //// NA
        }

        protected override bool IsPTZEnabled(int cameraId)
        {
            return false;
        }

        protected override async void PTZ_ZoomIn()
        {
            try
            {
                await displayCtrl.StartPTZAsync(10);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void PTZ_ZoomOut()
        {
            try
            {
                await displayCtrl.StartPTZAsync(11);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void PTZ_Top()
        {
            try
            {
                await displayCtrl.StartPTZAsync(2);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void PTZ_Down()
        {
            try
            {
                await displayCtrl.StartPTZAsync(8);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void PTZ_TopLeft()
        {
            try
            {
                await displayCtrl.StartPTZAsync(1);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void PTZ_TopRight()
        {
            try
            {
                await displayCtrl.StartPTZAsync(3);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void PTZ_DownLeft()
        {
            try
            {
                await displayCtrl.StartPTZAsync(7);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void PTZ_DownRight()
        {
            try
            {
                await displayCtrl.StartPTZAsync(9);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void PTZ_Left()
        {
            try
            {
                await displayCtrl.StartPTZAsync(4);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void PTZ_Right()
        {
            try
            {
                await displayCtrl.StartPTZAsync(6);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void FocusIn()
        {
            try
            {
                await displayCtrl.StartPTZAsync(20);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void FocusOut()
        {
            try
            {
                await displayCtrl.StartPTZAsync(21);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void PTZ_Stop()
        {
            try
            {
                await displayCtrl.StopPTZAsync();
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override async void PTZ_LensStop()
        {
            try
            {
                await displayCtrl.StopPTZAsync();
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        public override async void CallPreset(int number)
        {
            try
            {
                await displayCtrl.RecallPtzPresetAsync(number);
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        protected override void SetPreset(int number)
        {
            // NA
            MessageBox.Show(LanguageLoader.GetText("String_Not_Supported"));
        }

        protected override void IrisOpen()
        {
            // NA
            MessageBox.Show(LanguageLoader.GetText("String_Not_Supported"));
        }

        protected override void IrisClose()
        {
            // NA
            MessageBox.Show(LanguageLoader.GetText("String_Not_Supported"));
        }

        /// <summary>
        /// Records a video based on selected camera, preset and seconds specified
        /// </summary>
        public override async void VideoRecord(int CameraId, int sec, int Preset = 0)
        {
            try
            {
                await AddSelectedServerAsync();
                await displayCtrl.AddCameraAsync(CameraId);

                if (Preset > 0)
                {
                    await displayCtrl.RecallPtzPresetAsync(Preset);
                }
                await displayCtrl.ForceRecordingStartAsync();
                await Task.Delay(sec * 1000);
                await displayCtrl.ForceRecordingStopAsync();
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        public override async void StartRecord(int CameraId, int Preset = -1)
        {
            try
            {
                await AddSelectedServerAsync();
                await displayCtrl.AddCameraAsync(CameraId);

                if (Preset > 0)
                {
                    await displayCtrl.RecallPtzPresetAsync(Preset);
                }

                await displayCtrl.ForceRecordingStartAsync();
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        public override async void StopRecord(int CameraId)
        {
            try
            {
                await AddSelectedServerAsync();
                await displayCtrl.AddCameraAsync(CameraId);
                await displayCtrl.ForceRecordingStopAsync();
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        public void ChangeServer(string ipAddress, string user, string password, int camera)
        {
        }

        public void SetBrightness(short camera, int value)
        {
            // NA
        }

        public void SetContrast(short camera, int value)
        {
            // NA
        }

        public void SetSaturation(short camera, int value)
        {
            // NA
        }

        public void SetHueLevel(short camera, int value)
        {
            // NA
        }

        /// <summary>
        /// Returns the default name of the DVR (DVR Type) from DVRConfigurationClass
        /// </summary>
        public string GetDisplayName()
        {
            return DVRConfigurationClass.GetDVRName(DVRTYPES.VIDEOINSIGHT);
        }

        /// <summary>
        /// Disconnects from the DVR
        /// </summary>
        public override void Disconnect()
        {
            base.Disconnect();
            ClearResources();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
        }

        public override void UnloadControl()
        {
            base.UnloadControl();
            ClearResources();
        }

        private void ClearResources()
        {
            if (_parent != null)
                _parent.ControlRemoved -= Parent_ControlRemoved;

            _parent = null;
            DetachForm();
            displayCtrl?.ClearResources();
            displayCtrl = null;
            CloseLoader();
        }

        private void DetachForm()
        {
            if (_form == null)
                return;
            _form.FormClosing -= CaLuxriotControl_FormClosing;
            _form.ControlRemoved -= CaVideoInsightControlRestful_ControlRemoved;
            _form = null;
        }

        private async Task AddSelectedServerAsync()
        {
            string[] networkInfo = _SelServer.Dvr.ServerIP.Split(':');
            short serverPort = port;
            if (networkInfo.Length > 1 && short.TryParse(networkInfo[1], out short portFromIp))
                serverPort = portFromIp;
            await displayCtrl.AddServerAsync(networkInfo[0], serverPort);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // panelVideo
            // 
            this.panelVideo.Size = new System.Drawing.Size(386, 488);
            // 
            // caVideoInsightControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "caVideoInsightControl";
            this.Size = new System.Drawing.Size(626, 518);
            this.ResumeLayout(false);
        }

        internal class TransparentPanel : Panel
        {
            protected override CreateParams CreateParams
            {
                get
                {
                    var cp = base.CreateParams;
                    cp.ExStyle |= 0x20; //WS_EX_TRANSPARENT
                    return cp;
                }
            }
            protected override void OnPaint(PaintEventArgs e)
            {
                using (var brush = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }
}
