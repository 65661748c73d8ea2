/*
 * Extends TreeView so that it turns on optimized double buffering at construction. Each time its
 * native window is created, it passes its handle and "Explorer" to
 * WinFormsExtensions.SetWindowTheme before default message processing continues.
 */
using System;
using System.Windows.Forms;

namespace PrilaDex.UI.Controls
    {
    public class ExtendedTreeView : TreeView
        {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern Int32 SendMessage(IntPtr hWnd, UInt32 Msg, Int64 wParam, Int64 lParam);

        private System.ComponentModel.IContainer components = null;

        public ExtendedTreeView()
            : base()
        {
            SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }
        protected override void WndProc(ref Message m)
        {
            // WM_CREATE arrives each time the native handle is created, including when the control
            // recreates its handle, so the theme is applied again on every recreation.
            if (m.Msg == 0x1 ) // WM_CREATE
            {
                WinFormsExtensions.SetWindowTheme(this.Handle, "Explorer", null); 
            }
            base.WndProc(ref m);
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
            components = new System.ComponentModel.Container();
        }
        
        }
    }
