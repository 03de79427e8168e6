/*
 * ApplicationHelper is a static hub for the mapping module. It offers pane load and unload events
 * that reach only the handler whose target is a given control, status message events for a status
 * display, conversion of a Canvas rendering to PNG bytes and back to an image, and lookup of a
 * control's enclosing Window. It also holds shared state: the current manual control window and
 * the list of device screen names. All its events are static, so subscribers stay referenced until
 * they remove their handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Controls;
using VelriRex.Languages;
using VelriRex.Mapping.Module;

namespace VelriRex.Mapping
{
    /// <summary>
    /// Mapping Application Helper Calss
    /// </summary>
    public static class ApplicationHelper
    {
        /// <summary>
        /// PaneLocationEvent When Map Location Pane Loaded
        /// </summary>
        public static event EventHandler<PaneLocationEventArgs> OnPaneLoaded;

        /// <summary>
        /// Calls only handlers whose delegate Target is the object in e.targetCtrl, so one pane's
        /// event reaches one listener instead of all; a static handler has a null Target and
        /// matches only a null targetCtrl. DynamicInvoke wraps a handler's exception in
        /// TargetInvocationException.
        /// </summary>
        public static void RaisePaneLoaded(object sender, PaneLocationEventArgs e)
        {
            if (OnPaneLoaded != null)
            {
                foreach (Delegate d in OnPaneLoaded.GetInvocationList())
                {
                    if (d.Target == e.targetCtrl)
                        d.DynamicInvoke(sender, e);
                }
            }
        }

        /// <summary>
        /// PaneLocationEvent When Map Location Pane Unloaded
        /// </summary>
        public static event EventHandler<PaneLocationEventArgs> OnPaneUnloaded;
        /// <summary>
        /// Same target filtering as RaisePaneLoaded, used when a location pane unloads.
        /// </summary>
        public static void RaisePaneUnloaded(object sender, PaneLocationEventArgs e)
        {
            if (OnPaneUnloaded != null)
            {
                foreach (Delegate d in OnPaneUnloaded.GetInvocationList())
                {
                    if (d.Target == e.targetCtrl)
                        d.DynamicInvoke(sender, e);
                }
            }
        }

        /// <summary>
        /// return the byte array from the xaml canvas and avoid the tempm file
        /// </summary>
        /// <param name="canvas"></param>
        /// <returns></returns>
        public static byte[] GetByteCodeFromCanvas(Canvas canvas)
        {
            byte[] bytes = null;
            // The pixel size is ActualWidth and ActualHeight truncated to int at 96 DPI, so a
            // canvas laid out at 800.6 by 600.2 renders as 800 by 600 pixels.
            RenderTargetBitmap bm = new RenderTargetBitmap((int)canvas.ActualWidth,
                    (int)canvas.ActualHeight, 96.0, 96.0, PixelFormats.Pbgra32);
            bm.Render(canvas as Visual);

            using (MemoryStream stmBitmap = new MemoryStream())
            {
                PngBitmapEncoder sbEncoder = new PngBitmapEncoder();
                sbEncoder.Frames.Add(BitmapFrame.Create(bm));
                try
                {
                    sbEncoder.Save(stmBitmap);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                bytes = new byte[stmBitmap.Length];
                // ToArray copies the whole encoded PNG out of the stream, and that copy is the
                // returned array.
                bytes = stmBitmap.ToArray();
            }
            return bytes;
        }

        /// <summary>
        /// Returns Image from byte array. 
        /// </summary>
        /// <param name="bytes">byte array</param>
        /// <returns>BitmapImage</returns>
        public static BitmapImage GetImageFormByteArray(byte[] bytes)
        {
            BitmapImage image = new BitmapImage();
            // The read-only stream wraps the caller's array.
            using (MemoryStream stream = new MemoryStream(bytes, false))
            {
                stream.Read(bytes, 0, bytes.Length);
                try
                {
                    image.BeginInit();
                    // OnLoad makes the image decode during EndInit, so it stays usable after the
                    // using block disposes the stream.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    // The stream is rewound to position 0 so the image decodes from the first
                    // byte.
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    image.StreamSource = stream;
                    image.EndInit();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return image;
        }

        public static event StatusUpdateHandler statusUpdate;
        public static event StatusUpdateHandler statusUpdateCompleted;

        /// <summary>
        /// Status handlers receive only the event args, with no sender.
        /// </summary>
        public delegate void StatusUpdateHandler(StatusEventArgs e);

        /// <summary>
        /// Set CAcheSV Connection Status
        /// </summary>
        public static void SetConnectionStatus()
        {
            // Shows the localized connected or disconnected text in upper case, based on
            // ObmelorEventReceiver.IsConnected; nothing is shown when statusUpdate has no
            // subscriber.
            if (ObmelorEventReceiver.IsConnected)
            {
                showStatus(LanguageLoader.GetText("String_Connected").ToUpper());
            }
            else
            {
                showStatus(LanguageLoader.GetText("String_disconnected").ToUpper());
            }
        }

        /// <summary>
        /// Show CAcheSV Processing and Connection Status
        /// </summary>
        /// <param name="messege"></param>
        public static void showStatus(string messege)
        {
            if (statusUpdate != null)
            {
                statusUpdate(new StatusEventArgs(messege));
            }
        }
        /// <summary>
        /// Signals listeners that the status message is finished, passing an empty message.
        /// </summary>
        public static void hideStatus()
        {
            if (statusUpdateCompleted != null)
            {
                statusUpdateCompleted(new StatusEventArgs(string.Empty));
            }
        }

        public class StatusEventArgs : EventArgs
        {
            public string messege = string.Empty;
            public StatusEventArgs(string messege)
            {
                this.messege = messege;
            }
        }

        public class PaneLocationEventArgs : EventArgs
        {
            public object targetCtrl;

            public PaneLocationEventArgs(object target)
            {
                targetCtrl = target;
            }
        }

        /// <summary>
        /// Find Parent Window for the ctrl 
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns> window</returns>
        public static Window GetParentWindow(UIElement ctrl)
        {
            // Climbs the logical Parent chain recursively until it reaches a Window; it returns
            // null for null input or when the chain ends at an element that is not a
            // FrameworkElement.
            var _frameWorkElement = ctrl as FrameworkElement;
            if (_frameWorkElement != null)
            {
                if (_frameWorkElement is Window)
                {
                    return _frameWorkElement as Window;
                }
                else
                {
                    return GetParentWindow(_frameWorkElement.Parent as UIElement);
                }
            }
            return null;
        }


        /// <summary>
        /// Get the Current Manual Control Window
        /// </summary>
        public static Window CurrentManualWindow { get; set; }

        /// <summary>
        /// Device Screen Names List
        /// </summary>
        public static ArrayList DeviceScreenNames = new ArrayList() { "Panel", "Reader", "Relay", "Input", "Link", "Camera" };

    }

}
