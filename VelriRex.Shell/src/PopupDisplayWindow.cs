/*
 * Hosts a supplied control in a form of its own and shows it as a modal dialog, a normal window or
 * an always-on-top window. The constructor docks the control to fill the form and searches its
 * control tree for the first DorteLorPluginEditor, which is exposed through PluginEditor.
 * ShowPopup picks how to display the form from the popup type fixed at construction. When the form
 * closes, the hosted control is passed to ShellController.CloseScreen with an empty string.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VelriRex.Plugin.Interface;
using VelriRex.Languages;

namespace VelriRex.Shell
{
    public class PopupDisplayWindow : System.Windows.Forms.Form, VelriRex.Plugin.Interface.DorteLorPluginDisplayHolder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosted control; set once in the constructor and never null afterwards.
        /// </summary>
        private System.Windows.Forms.Control _ctrl;
        private PopupDisplayType _popupType = PopupDisplayType.Dialog;
        private DorteLorPluginEditor _pluginEditor;

        /// <summary>
        /// Get the editor contained in this control.
        /// </summary>
        private DorteLorPluginEditor GetEditorFromControl(System.Windows.Forms.Control ctrl)
        {
            if(ctrl == null)
            {
                return null;
            }

            // Depth-first search: the control itself wins if it is an editor, otherwise each child
            // subtree is searched fully, in Controls order, before the next sibling.
            DorteLorPluginEditor editor = ctrl as DorteLorPluginEditor;
            if(editor != null)
            {
                return editor;
            }
            else
            {
                foreach(System.Windows.Forms.Control childCtrl in ctrl.Controls)
                {
                    editor = GetEditorFromControl(childCtrl);
                    if(editor != null)
                    {
                        return editor;
                    }
                }
            }

            return null;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed (e);

            // Runs after the base close handling, so the shell is told about the screen only once
            // the form has closed.
            ShellController.CloseScreen(string.Empty, _ctrl);
        }

        public PopupDisplayWindow(System.Windows.Forms.Control ctrl, string screenTitleKey, PopupDisplayType popupType)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if(ctrl == null)
            {
                throw new ArgumentNullException("ctrl");
            }

            // None has no display mode in ShowPopup, so it is rejected here.
            if(popupType == PopupDisplayType.None)
            {
                throw new ArgumentOutOfRangeException("popupType");
            }
            
            // The title argument is a language key, not display text.
            this.Text = LanguageLoader.GetText(screenTitleKey);

            _ctrl = ctrl;
            this.Controls.Add(_ctrl); 
            _ctrl.Dock = DockStyle.Fill;
            // This can be null when the control tree holds no DorteLorPluginEditor.
            _pluginEditor = GetEditorFromControl(ctrl);
            
            _popupType = popupType;
            // An always-on-top popup is marked TopMost already at construction, before it is
            // shown.
            if(_popupType == PopupDisplayType.AlwaysOnTopWindow)
            {
                this.TopMost = true;
            }
        }

        #region DorteLorPluginDisplayHolder Members

        public System.Windows.Forms.Control EditorDisplayControl
        {
            get
            {
                return _ctrl;
            }
        }

        public VelriRex.Plugin.Interface.DorteLorPluginEditor PluginEditor
        {
            get
            {
                return _pluginEditor;
            }
        }

        #endregion

        /// <summary>
        /// Display the editor.
        /// </summary>
        public void ShowPopup()
        {
            // Showing an already visible form again is skipped; calling ShowDialog on a visible
            // form would throw.
            if(this.Visible)
            {
                return;
            }

            switch(_popupType)
            {
                case PopupDisplayType.Dialog:
                    // Blocks until the dialog closes, so OnClosed and CloseScreen have run by the
                    // time ShowPopup returns.
                    this.ShowDialog();
                    break;
                case PopupDisplayType.Window:
                    this.Show();
                    break;
                case PopupDisplayType.AlwaysOnTopWindow:
                    this.TopMost = true;
                    this.Show();
                    break;
                // None is refused by the constructor, so only values outside the three cases reach
                // here, and nothing is shown.
                default:
                    break;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released when called from Dispose; the finalizer path
            // goes straight to the base.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PopupDisplayWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.ControlBox = false;
            this.Name = "PopupDisplayWindow";
            this.Text = "PopupDisplayWindow";
            this.ResumeLayout(false);
        }
        #endregion

        
    }
}
